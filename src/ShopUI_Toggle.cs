/*
 * Three toggle buttons and an optional back button that relay presses to subscribers. A toggle
 * click passes the clicked object's name through OnSelectToggleEvent, so listeners depend on names
 * such as TOGGLE_2. Toggel_1Label to Toggel_3Label swap one toggle's icon and text. Update polls
 * GameManager.QuestNewValue to show or hide the quest NEW sprite.
 */
using UnityEngine;
using System;

/// <summary>
/// 스테이지 뷰에서 사용하는 상점 UI 입니다. 
/// </summary>
public class ShopUI_Toggle : MonoBehaviour
{
    /// <summary>
    /// 상점 뷰에 들어가는 메뉴 버튼들 입니다. 여러 탭에서 사용하기때문에. 그룹화 시킴. 
    /// </summary>
    [System.Serializable]
    public class ToggleUIGroup
    {
        public GameObject		    HomBottomGroupObj;
        
        public UIButton             Back;
        public UIButton				Toggle_1;
        public UILabel				Toggle_1Label;
        public UISprite				Toggle_1Spr;
        public UIButton				Toggle_2;
        public UILabel				Toggle_2Label;
        public UISprite				Toggle_2Spr;
        public UIButton				Toggle_3;
        public UILabel				Toggle_3Label;
        public UISprite				Toggle_3Spr;
        
        /// <summary>
        /// Optional; when it is left empty, Update returns at once.
        /// </summary>
        public UISprite             QuestNewSpr;
    }
	
    public delegate void OnVoidEvent();
    
    public event OnVoidEvent OnHomeEvent;
    
    public delegate void OnStringEvent(string value);
    public event OnStringEvent OnSelectToggleEvent;
    
    public ToggleUIGroup	    UIGroup;
        
    // Use this for initialization
    void Start()
    {    
        // Back is optional; without it, OnHomeEvent is never raised.
        if ( UIGroup.Back != null )
        {
            UIHelper.RegisterUIButtonHandler( UIGroup.Back, gameObject, OnHomeBtnEvent, UIButtonMessage.Trigger.OnRelease );
        }
        
        // Toggles react on OnClick, while the back button reacts on OnRelease.
        UIHelper.RegisterUIButtonHandler( UIGroup.Toggle_1, gameObject, OnSelectToggle, UIButtonMessage.Trigger.OnClick );
        UIHelper.RegisterUIButtonHandler( UIGroup.Toggle_2, gameObject, OnSelectToggle, UIButtonMessage.Trigger.OnClick );
        UIHelper.RegisterUIButtonHandler( UIGroup.Toggle_3, gameObject, OnSelectToggle, UIButtonMessage.Trigger.OnClick );
    }
    
    void Update() 
    {
        if ( UIGroup.QuestNewSpr == null ) 
        {
            return;
        }
        
        if ( !Singleton<GameManager>.Instance.QuestNewValue ) 
        {
            /// new icon 확인 합니다. 
            if ( UIGroup.QuestNewSpr.gameObject.activeSelf ) 
            {
                UIGroup.QuestNewSpr.gameObject.SetActive( false );
            }
            
            return;
        }
        
        if ( !UIGroup.QuestNewSpr.gameObject.activeSelf ) 
        {
            UIGroup.QuestNewSpr.gameObject.SetActive( true );
        }
    }
    
    /// <summary>
    /// Hides the sprite, swaps its name, sizes any UIWidget to the atlas entry's width and height,
    /// then shows it again.
    /// </summary>
    void ChangeSpr( UISprite Spr, string name ) 
    {
        Spr.enabled = false;
        Spr.spriteName = name;
                    
        UIWidget NormalWidget = Spr.GetComponent<UIWidget>();
        if ( NormalWidget != null ) 
        {
            NormalWidget.width = Spr.GetAtlasSprite().width;
            NormalWidget.height = Spr.GetAtlasSprite().height;
        }
        
        Spr.enabled = true;
    }
    
    public void Toggel_1Label( string Label, string SprName ) 
    {
        ChangeSpr( UIGroup.Toggle_1Spr, SprName );
        UIHelper.SetLabelText( UIGroup.Toggle_1Label, Label );
    }
    
    public void Toggel_2Label( string Label, string SprName ) 
    {
        ChangeSpr( UIGroup.Toggle_2Spr, SprName );
        UIHelper.SetLabelText( UIGroup.Toggle_2Label, Label );
    }
    
    public void Toggel_3Label( string Label, string SprName ) 
    {
        ChangeSpr( UIGroup.Toggle_3Spr, SprName );
        UIHelper.SetLabelText( UIGroup.Toggle_3Label, Label );
    }
    
    void OnHomeBtnEvent( GameObject Obj ) 
    {
        if ( OnHomeEvent != null ) OnHomeEvent();
    }
    
    /// <summary>
    /// With the default false, all three toggle components are disabled.
    /// </summary>
    public void EnableToggleGroup( bool enable = false) 
    {
        UIGroup.Toggle_1.enabled = enable;
        UIGroup.Toggle_2.enabled = enable;
        UIGroup.Toggle_3.enabled = enable;
    }
    
    public void OnSelectToggle( GameObject Obj ) 
    { 
        if ( OnSelectToggleEvent != null ) 
        {
        	// Sends the GameObject name, so renaming a toggle object in the scene changes the
        	// value listeners compare against.
        	OnSelectToggleEvent( Obj.name );
        }
    }
}
