/*
 * A bottom bar with home, shop and diary toggles. Each click sends the clicked object's name
 * through OnSelectToggleEvent. Japanese labels replace the editor text once in Start when
 * GameManager.JapanValue is set. Update shows QuestNewSpr while GameManager.QuestNewValue is true.
 * OnGroupNextButton and OnEventNextButton take the button callback signature and only raise their
 * events.
 */
using UnityEngine;
using System;
/// <summary>
/// 스로리 UI 입니다. 
/// </summary>
public class StoryUI : MonoBehaviour
{
    [System.Serializable]
    public class StoryUIGroup
    {
        public GameObject		    HomBottomGroupObj;
        
        public UIButton				HomeToggle;
        public UIButton				ShopToggle;
        public UIButton				DiaryToggle;
        
        public UILabel              HomeLabel;
        public UILabel              ShopLabel;
        public UILabel              DiaryLabel;
        
        public UISprite             QuestNewSpr;
    }
    
    public delegate void OnVoidEvent();
    public event OnVoidEvent OnGroupNextEventHandler;
    public event OnVoidEvent OnEventNextEventHandler;
    
    public StoryUIGroup                        UIGroup;
    
    public delegate void OnStringEvent(string value);
    public event OnStringEvent OnSelectToggleEvent;

    
    // Use this for initialization
    void Start()
    {
        // All three toggles share one handler and are told apart by object name.
        UIHelper.RegisterUIButtonHandler(UIGroup.HomeToggle, gameObject, OnSelectToggle, UIButtonMessage.Trigger.OnClick );
        UIHelper.RegisterUIButtonHandler(UIGroup.ShopToggle, gameObject, OnSelectToggle, UIButtonMessage.Trigger.OnClick );
        UIHelper.RegisterUIButtonHandler(UIGroup.DiaryToggle, gameObject, OnSelectToggle, UIButtonMessage.Trigger.OnClick );
        
        if ( Singleton<GameManager>.Instance.JapanValue ) 
        {
            UIHelper.SetLabelText( UIGroup.HomeLabel, "家" );
            UIHelper.SetLabelText( UIGroup.ShopLabel, "ストア" );
            UIHelper.SetLabelText( UIGroup.DiaryLabel, "日記帳" );
        }
   }
    
    public void Update() 
    {
        // QuestNewSpr has no null check here, so it must be assigned.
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
    /// With the default false, all three toggles are disabled.
    /// </summary>
    public void EnableToggleGroup( bool enable = false) 
    {
        UIGroup.HomeToggle.enabled = enable;
        UIGroup.ShopToggle.enabled = enable;
        UIGroup.DiaryToggle.enabled = enable;
    }
    
    public void OnSelectToggle( GameObject Obj ) 
    { 
        if ( OnSelectToggleEvent != null ) 
        {
            // Listeners receive the object name, not the button itself.
            OnSelectToggleEvent( Obj.name );
        }
    }
    
    public void OnGroupNextButton( GameObject Obj ) 
    {
        if ( OnGroupNextEventHandler != null ) OnGroupNextEventHandler();
    }
    
    public void OnEventNextButton( GameObject Obj ) 
    {
        if ( OnEventNextEventHandler != null ) OnEventNextEventHandler();
    }
}
