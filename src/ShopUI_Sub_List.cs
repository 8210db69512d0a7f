/*
 * Drives a three-button sub-menu and two toggle groups whose meaning changes with the current
 * group type. SetShopUIGroup rewrites the button labels and icons in Japanese or Korean, chosen by
 * GameManager.JapanValue. It also picks which toggle group is visible and stores the type in
 * CurType. The button and toggle handlers read CurType to decide which event to raise, so clicks
 * only do something after SetShopUIGroup has run. Update polls GameManager.QuestNewValue every
 * frame and shows the NEW sprite only in the diary group. SubShopShow scales the panel in, or
 * hides it together with both toggle groups.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// 상점 서브 UI 입니다. 
/// </summary>
public class ShopUI_Sub_List : MonoBehaviour
{
    /// <summary>
    /// 버튼들의 썸네일 아이콘 스프라이트 주소와 라벨은 에디터에서 직접 지정하세요. 
    /// </summary>
    [System.Serializable]
    public class SubListGroup
    {
        public UIButton   Sub1Btn;
        public UILabel   Sub1Label;         /// 버튼 세개 라벨 입니다. 
        public UISprite   IconSub1;         /// 상점 뷰 해당 탭 아이콘 입니다. 
        public UISprite   NewSub1;
        public UIButton   Sub2Btn;
        public UILabel    Sub2Label;
        public UISprite   IconSub2;         /// 상점 뷰 해당 탭 아이콘 입니다. 
        public UISprite   NewSub2Spr;
        public UIButton   Sub3Btn;
        public UILabel    Sub3Label;       
        public UISprite   IconSub3;         /// 상점 뷰 해당 탭 아이콘 입니다.
        public UISprite   NewSub3Spr;
        
        /// <summary>
        /// Update shows this only while CurType is DIARY_GROUP and QuestNewValue is true, and hides
        /// it in every other case.
        /// </summary>
        public UISprite   NewSpr;
        /// <summary>
        /// Only the main and diary groups set this title; SUB_THEMA_GROUP leaves whatever title was
        /// shown before.
        /// </summary>
        public UILabel    TitleLabel;
    }
    
    public delegate void OnListEvent(List<int> List);
    /// <summary>
    /// This event and the next two are raised by sub buttons 1, 2 and 3 respectively, and only
    /// while CurType is SUB_THEMA_GROUP.
    /// </summary>
    public event VoidEvent OnMorninigItemListEvent;
    public event VoidEvent OnAfterItemListEvent;
    public event VoidEvent OnNightItemListEvent;
    
    public SubListGroup               UIGroup;
    
    /// <summary>
    /// UIToggleGroup is shown for the main and sub thema groups and UIDiaryToggleGroup for the
    /// diary group; both feed the same OnSelectToggle handler.
    /// </summary>
    public ShopUI_Toggle              UIToggleGroup;
    public ShopUI_Toggle              UIDiaryToggleGroup;
    
    /// <summary>
    /// 상점 UI 우측 뷰에 전송 함수 입니다. 
    /// </summary>
    public delegate void VoidEvent();
    
    /// <summary>
    /// 사망일지 탭, 
    /// </summary>
    public event VoidEvent OnDeadDiaryEvent;
    
    /// <summary>
    /// In the diary group, OnMainGroupShowEvent is raised by TOGGLE_2, and the quest and
    /// achievement events by sub buttons 2 and 3.
    /// </summary>
    public event VoidEvent OnMainGroupShowEvent;
    public event VoidEvent OnQuestGroupShowEvent;
    public event VoidEvent OnAchievementGroupShowEvent;
    
    /// <summary>
    /// 상점 치료 seg 탭. 
    /// </summary>
    public event VoidEvent OnSubHealTabEvent;
    /// <summary>
    /// 상점 크리스탈 seg 탭. 
    /// </summary>
    public event VoidEvent OnSubCristalTabEvent;
    /// <summary>
    /// Until SetShopUIGroup runs, this holds the enum's default value, and every handler branches
    /// on it.
    /// </summary>
    protected SharedData.SHOPUI_GROUP_TYPE       CurType;
    
    /// <summary>
    /// 이벤트 등록이 필요한 오브젝트. 
    /// </summary>
    public event VoidEvent OnHomeGroupShowEvent;

	// Use this for initialization
	void Start ()
    {
        /// 아이템 치료 크리스탈 버튼 그룹. 
        UIHelper.RegisterUIButtonHandler(UIGroup.Sub1Btn, gameObject, OnSub1BtnEvent, UIButtonMessage.Trigger.OnRelease );
        UIHelper.RegisterUIButtonHandler(UIGroup.Sub2Btn, gameObject, OnSub2BtnEvent, UIButtonMessage.Trigger.OnRelease );
        UIHelper.RegisterUIButtonHandler(UIGroup.Sub3Btn, gameObject, OnSub3BtnEvent, UIButtonMessage.Trigger.OnRelease );
                
        // Both groups report selections by object name alone, so OnSelectToggle cannot tell which
        // group fired; it uses CurType instead.
        UIToggleGroup.OnSelectToggleEvent += OnSelectToggle;
        UIDiaryToggleGroup.OnSelectToggleEvent += OnSelectToggle;
                
        // Only the main toggle group's home event is relayed; the diary group's home event is not
        // subscribed here.
        UIToggleGroup.OnHomeEvent += OnHomGroupEvent;
        
        // The diary toggle group's home/store/diary labels are swapped for Japanese once at Start;
        // the Korean text is whatever the editor set on the toggle labels.
        if ( Singleton<GameManager>.Instance.JapanValue ) 
        {
            UIHelper.SetLabelText( UIDiaryToggleGroup.UIGroup.Toggle_1Label, "家" );
            UIHelper.SetLabelText( UIDiaryToggleGroup.UIGroup.Toggle_2Label, "ストア" );
            UIHelper.SetLabelText( UIDiaryToggleGroup.UIGroup.Toggle_3Label, "日記帳" );
        }
    }
    
    public void Update() 
    {
        if ( CurType.Equals( SharedData.SHOPUI_GROUP_TYPE.DIARY_GROUP ) )
        {
            // Without quest news, the sprite is hidden and the early return stops the code below
            // from showing it again.
            if ( !Singleton<GameManager>.Instance.QuestNewValue ) 
            {
                /// new icon 확인 합니다. 
                if ( UIGroup.NewSpr.gameObject.activeSelf ) 
                {
                    UIGroup.NewSpr.gameObject.SetActive( false );
                }
                return;
            }
            
            // The activeSelf checks mean SetActive is called only when the state actually changes,
            // not on every frame.
            if ( !UIGroup.NewSpr.gameObject.activeSelf ) 
            {
                UIGroup.NewSpr.gameObject.SetActive( true );
            }
        }
        else 
        {
            /// new icon 확인 합니다. 
            if ( UIGroup.NewSpr.gameObject.activeSelf ) 
            {
                UIGroup.NewSpr.gameObject.SetActive( false );
            }
        }
    }
    
    void OnHomGroupEvent() 
    {
        // Relays the toggle group's home press unchanged to this panel's subscribers.
        if ( OnHomeGroupShowEvent != null ) OnHomeGroupShowEvent();
    }
    
    /// <summary>
    /// 상점 UI 그룹을 초기화 합니다. 
    /// </summary>
    /// <param name="Type">Type.</param>
    public void SetShopUIGroup( SharedData.SHOPUI_GROUP_TYPE Type ) 
    {        
        switch ( Type ) 
        {
        case SharedData.SHOPUI_GROUP_TYPE.MAIN_THEMA_GROUP:
        {
            // Every label in this method is a ternary on JapanValue, so the language is decided
            // each time the group is set.
            UIHelper.SetLabelText( UIGroup.TitleLabel, (Singleton<GameManager>.Instance.JapanValue)? "カスタマアイズ" : "꾸미기" );
            Button_Change( UIGroup.Sub1Label, UIGroup.IconSub1, (Singleton<GameManager>.Instance.JapanValue)? "カスタマアイズ" : "꾸미기", "button_menu_01_icon01" );
            Button_Change( UIGroup.Sub2Label, UIGroup.IconSub2, (Singleton<GameManager>.Instance.JapanValue)? "キャラクター" : "캐릭터", "button_menu_01_icon02" );
            Button_Change( UIGroup.Sub3Label, UIGroup.IconSub3, (Singleton<GameManager>.Instance.JapanValue)? "ゴールド" : "골드", "button_menu_01_icon03" );
            UIToggleGroup.gameObject.SetActive( true );
            UIDiaryToggleGroup.gameObject.SetActive( false );
            
            // Toggle labels and icons are set only here; SUB_THEMA_GROUP keeps whatever the
            // toggles showed last.
            UIToggleGroup.Toggel_1Label( (Singleton<GameManager>.Instance.JapanValue)? "カスタマアイズ" : "꾸미기", "Button_theme" );
            UIToggleGroup.Toggel_2Label( (Singleton<GameManager>.Instance.JapanValue)? "キャラクター" : "캐릭터", "button_heal" );
            UIToggleGroup.Toggel_3Label( (Singleton<GameManager>.Instance.JapanValue)? "ゴールド" : "골드", "Button_crystal" );
            break;
        }
        case SharedData.SHOPUI_GROUP_TYPE.SUB_THEMA_GROUP:
        {
            Button_Change( UIGroup.Sub1Label, UIGroup.IconSub1, (Singleton<GameManager>.Instance.JapanValue)? "朝" : "아침", "button_menu_01_icon01" );
            Button_Change( UIGroup.Sub2Label, UIGroup.IconSub2, (Singleton<GameManager>.Instance.JapanValue)? "昼" : "점심", "button_menu_01_icon02" );
            Button_Change( UIGroup.Sub3Label, UIGroup.IconSub3, (Singleton<GameManager>.Instance.JapanValue)? "夜" : "저녁", "button_menu_01_icon03" );
            UIToggleGroup.gameObject.SetActive( true );
            UIDiaryToggleGroup.gameObject.SetActive( false );
            break;
        }
        case SharedData.SHOPUI_GROUP_TYPE.DIARY_GROUP:
        {
            UIHelper.SetLabelText( UIGroup.TitleLabel, (Singleton<GameManager>.Instance.JapanValue)? "日記帳" : "일기장" );
            Button_Change( UIGroup.Sub1Label, UIGroup.IconSub1, (Singleton<GameManager>.Instance.JapanValue)? "デスノート" : "사망일지", "menu_diary_icon02" );
            Button_Change( UIGroup.Sub2Label, UIGroup.IconSub2, (Singleton<GameManager>.Instance.JapanValue)? "クエスト" : "퀘스트", "menu_diary_icon01" );
            Button_Change( UIGroup.Sub3Label, UIGroup.IconSub3, (Singleton<GameManager>.Instance.JapanValue)? "業績" : "업적", "menu_diary_icon03" );
            
            UIToggleGroup.gameObject.SetActive( false );
            UIDiaryToggleGroup.gameObject.SetActive( true );
            break;
        }            
        // An unhandled type changes no widgets, but it still becomes CurType below.
        default:
            break;
        }
                
        // Set after the switch, so the UI is updated before handlers see the new type; a type
        // matched by no case leaves every sub button with no event.
        CurType = Type;
    }
    
    /// <summary>
    /// Changes the icon first, then the text, for one sub button.
    /// </summary>
    public void Button_Change( UILabel Text, UISprite Spr, string Label, string SprName ) 
    {
        SprChange( Spr, SprName );
        UIHelper.SetLabelText( Text, Label ); 
    }
    
    /// <summary>
    /// Hides the sprite while it is switched, resizes any UIWidget on it to the atlas entry's pixel
    /// size (for example, a 64x48 entry gives a 64x48 widget), then shows it again.
    /// </summary>
    void SprChange( UISprite Spr, string SprName ) 
    {
        Spr.enabled = false;
        Spr.spriteName = SprName;
                    
        UIWidget NormalWidget = Spr.GetComponent<UIWidget>();
        if ( NormalWidget != null ) 
        {
            NormalWidget.width = Spr.GetAtlasSprite().width;
            NormalWidget.height = Spr.GetAtlasSprite().height;
        }
        
        Spr.enabled = true;
    }
    
    void OnSelectToggle( string Name ) 
    {
        // Selections are ignored while this panel is inactive, even though the toggle groups may
        // still raise them.
        if ( !gameObject.activeSelf ) return;
            
        // The meaning of TOGGLE_2 depends on CurType: the heal tab in SUB_THEMA_GROUP, the main
        // group in DIARY_GROUP, and nothing in MAIN_THEMA_GROUP.
        if ( Name.Equals( "TOGGLE_2" ) ) 
        {
            if ( CurType.Equals( SharedData.SHOPUI_GROUP_TYPE.SUB_THEMA_GROUP ) ) 
            {
                if ( OnSubHealTabEvent != null ) OnSubHealTabEvent();
            }
            else if ( CurType.Equals( SharedData.SHOPUI_GROUP_TYPE.DIARY_GROUP) ) 
            {
                if ( OnMainGroupShowEvent != null ) OnMainGroupShowEvent();
            }
        }
        else if ( Name.Equals( "TOGGLE_3" ) ) 
        {
            // TOGGLE_3 does something only in SUB_THEMA_GROUP, where it opens the crystal tab.
            if ( CurType.Equals( SharedData.SHOPUI_GROUP_TYPE.SUB_THEMA_GROUP ) ) 
            {
                if ( OnSubCristalTabEvent != null ) OnSubCristalTabEvent();
            }
        }
        else if ( Name.Equals( "TOGGLE_1" ) ) 
        {
        }
    }
    
    public void SubShopShow( bool show = false ) 
    {        
        if ( show ) 
        {
            TweenScale ScaleTween = gameObject.GetComponent< TweenScale >();
            // Any earlier tween is removed so each show starts fresh from scale zero.
            if ( ScaleTween != null ) Destroy( ScaleTween );
           
            ScaleTween = gameObject.AddComponent< TweenScale >();
            ScaleTween.from = Vector3.zero;
            ScaleTween.to = Vector3.one        ;
            // The panel grows from zero to full size over 0.3 seconds, scaled by game time because
            // ignoreTimeScale is false.
            ScaleTween.duration = 0.3f;
            ScaleTween.ignoreTimeScale = false;
        }
        else 
        {
            // Hiding also hides both toggle groups; showing does not bring them back, because
            // SetShopUIGroup does that.
            UIToggleGroup.gameObject.SetActive( false );
            UIDiaryToggleGroup.gameObject.SetActive( false );
        }
        
        // When show is true the panel is activated after the tween is added, so the tween runs
        // from its zero start.
        gameObject.SetActive( show );
    }
    
    void OnSub1BtnEvent( GameObject Obj ) 
    {
        // Sub button 1 raises the morning list in SUB_THEMA_GROUP and the death diary in
        // DIARY_GROUP; in MAIN_THEMA_GROUP none of the three buttons raises anything.
        if ( CurType.Equals( SharedData.SHOPUI_GROUP_TYPE.SUB_THEMA_GROUP ) ) 
        {
            if ( OnMorninigItemListEvent != null ) OnMorninigItemListEvent();
        }
        else if ( CurType.Equals( SharedData.SHOPUI_GROUP_TYPE.DIARY_GROUP ) ) 
        {
            if ( OnDeadDiaryEvent != null ) OnDeadDiaryEvent();
        }
    }
    
    void OnSub2BtnEvent( GameObject Obj ) 
    {
        if ( CurType.Equals( SharedData.SHOPUI_GROUP_TYPE.SUB_THEMA_GROUP ) ) 
        {
            if ( OnAfterItemListEvent != null ) OnAfterItemListEvent();
        }
        else if ( CurType.Equals( SharedData.SHOPUI_GROUP_TYPE.DIARY_GROUP ) ) 
        {
            if ( OnQuestGroupShowEvent != null ) OnQuestGroupShowEvent();
        }
    }
    
    void OnSub3BtnEvent( GameObject Obj ) 
    {
        if ( CurType.Equals( SharedData.SHOPUI_GROUP_TYPE.SUB_THEMA_GROUP ) ) 
        {
            if ( OnNightItemListEvent != null ) OnNightItemListEvent();
        }
        else if ( CurType.Equals( SharedData.SHOPUI_GROUP_TYPE.DIARY_GROUP ) ) 
        {
            if ( OnAchievementGroupShowEvent != null ) OnAchievementGroupShowEvent();
        }        
    }
}
