/*
 * Coordinates the shop and diary screens. It owns a set of child pages, subscribes to their
 * navigation events, and shows exactly one page at a time through ShopUIGroupShow. That method
 * also records a back history that OnBackKeyEvent walks. Item lists are fetched once from the item
 * data manager, then handed to the item page together with a title and tab settings. Anything that
 * leaves the shop goes out through this class's own events to an outside listener. IniShopManager
 * must run before any page is shown, because it wires every child event and loads the lists.
 */
using UnityEngine;
using System.Collections.Generic;

public class ShopUI_Manager : MonoBehaviour {
    public delegate void OnIntEvent(int ID);
    public event OnIntEvent SelectItemEvent;

    public delegate void OnVoidEvent();
    public event OnIntEvent OnSelectQuestRewardEvent;
    public event OnVoidEvent OnHomeGroupShowEvent;
    public event OnVoidEvent OnQuestGroupShowEvent;
    public event OnVoidEvent OnAchievementGroupShowEvent;

    [System.Serializable]
    public class ShopUI_GROUPS
    {
        public UISprite BG_Spr;
        public ShopUI_List Main_List;
        public ShopUI_Sub_List Sub_List;
        public ShopUI_ItemList Item_List;
        public DeadDiarySubUI DiarySub_List;
        public DeadGroupUI DeadEventList;
        public DeadInfoUI DeadInfoList;
        public CharUI_Sub_List CharSubList;
        public QuestUI QuestUIList;
    };
    public ShopUI_Manager.ShopUI_GROUPS UIGroup;

    /// <summary>
    /// Last page shown other than ITEM_LIST. OnReturnListEvent and OnSub_ListShowEvent use it to
    /// decide where to go after the item list.
    /// </summary>
    protected SharedData.SHOPUI_GROUP CurType;
    protected SharedData.SHOPUI_GROUP TraceType;
    /// <summary>
    /// Filled from GetTimeItemList in IniShopManager; the initial empty lists are replaced there.
    /// </summary>
    protected List<int> MorningItemList = new List<int>();
    protected List<int> AfterItemList = new List<int>();
    protected List<int> NightItemList = new List<int>();
    protected List<int> HealItemList = new List<int>();
    protected List<int> CashItemList = new List<int>();
    protected List<int> RankItemList = new List<int>();
    protected List<int> CharEffectItemList = new List<int>();

    public class ID_List
    {
        public List<int> IndexList;
    };
    protected Dictionary<string, ID_List> TimeList = new Dictionary<string, ID_List>();
    protected Dictionary<string, ID_List> EventList = new Dictionary<string, ID_List>();
    /// <summary>
    /// Back-navigation history, newest page last. A page appears at most once; OnHomeGroupShow
    /// empties it.
    /// </summary>
    protected List<SharedData.SHOPUI_GROUP> BackEventList = new List<SharedData.SHOPUI_GROUP>();

        /// <summary>
        /// Every subscription uses +=, so a second call adds every handler again and each event
        /// would then run its handler twice.
        /// </summary>
        public void IniShopManager()
    {
        this.TraceType = SharedData.SHOPUI_GROUP.MAIN_LIST;

        this.UIGroup.Main_List.SubListShowEvent += new ShopUI_List.VoidEvent(this.OnSub_ListShowEvent);   //서브리스트 보기
        this.UIGroup.Main_List.OnHomeGroupShowEvent += new ShopUI_List.OnVoidEvent(this.OnHomeGroupShow);  //메인화면 가기
        this.UIGroup.Main_List.OnHealItemListEvent += new ShopUI_List.OnVoidEvent(this.OnCharUISubListEvent);         //캐릭터UI 로가기 
        this.UIGroup.Main_List.OnCashItemListEvent += new ShopUI_List.OnVoidEvent(this.OnCashListEvent);           //캐시상점으로 가기
        this.UIGroup.Main_List.OnDiaryGroupShowEvent += new ShopUI_List.OnVoidEvent(this.OnDiary_ListShowEvent);   //일기장 가기

        this.UIGroup.Sub_List.OnMorninigItemListEvent += new ShopUI_Sub_List.VoidEvent(this.OnMorningListEvent);//아침 아이탬 보여주기
        this.UIGroup.Sub_List.OnAfterItemListEvent += new ShopUI_Sub_List.VoidEvent(this.OnAfterListEvent);//낮 아이탬 보여주기
        this.UIGroup.Sub_List.OnNightItemListEvent += new ShopUI_Sub_List.VoidEvent(this.OnNightListEvent);//밤 아이탬 보여주기

        this.UIGroup.Sub_List.OnQuestGroupShowEvent += new ShopUI_Sub_List.VoidEvent(this.OnQuestListEvent);//퀘스트 보여주기
        this.UIGroup.Sub_List.OnAchievementGroupShowEvent += new ShopUI_Sub_List.VoidEvent(this.OnAchievementListEvent);//업적 보여주기

        this.UIGroup.Item_List.SelectItemEvent += new ShopUI_ItemList.OnIntEvent(this.OnSelectItemEvent);
        this.UIGroup.Item_List.OnReturnListEvent += new ShopUI_ItemList.OnVoidEvent(this.OnReturnListEvent);
        this.UIGroup.Item_List.OnMainReturnListEvent += new ShopUI_ItemList.OnVoidEvent(this.OnMain_ListShowEvent);

        // Lists are read once here. Items added to the data manager later do not appear until this
        // method runs again.
        this.MorningItemList = GameManager.Instance.ItemDataManager.GetTimeItemList("MORNING");
        this.AfterItemList = GameManager.Instance.ItemDataManager.GetTimeItemList("AFTERNOON");
        this.NightItemList = GameManager.Instance.ItemDataManager.GetTimeItemList("NIGHT");
        this.HealItemList = GameManager.Instance.ItemDataManager.GetTimeItemList("PORTION");
        this.RankItemList = GameManager.Instance.ItemDataManager.GetTimeItemList("TEST");
        this.CharEffectItemList = GameManager.Instance.ItemDataManager.GetTimeItemList("ICON");
        this.CashItemList = GameManager.Instance.ItemDataManager.GetTimeItemList("INAPP");

        // Sizes the background to fill the screen at a virtual height of 1280. For example, on
        // 1920x1080 the ratio is about 1.185, giving a width near 2275 and a height of about 1280;
        // the int cast truncates. The 1.1 scale then makes it overshoot the edges slightly.
        UIWidget UIWd = UIGroup.BG_Spr.gameObject.GetComponent<UIWidget>();
        if (UIWd != null) {
            float fRatio = (1280f / Screen.height);
            UIWd.width = (int)(Screen.width * fRatio);
            UIWd.height = (int)(Screen.height * fRatio);
            this.UIGroup.BG_Spr.gameObject.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
        }

        this.UIGroup.Sub_List.OnSubHealTabEvent += new ShopUI_Sub_List.VoidEvent(this.OnCharUISubListEvent);              //캐릭터 보여주기
        this.UIGroup.Sub_List.OnSubCristalTabEvent += new ShopUI_Sub_List.VoidEvent(this.OnCashListEvent);                //캐시 상점 보여주기
        this.UIGroup.Sub_List.OnHomeGroupShowEvent += new ShopUI_Sub_List.VoidEvent(this.OnHomeGroupShow);                //메인화면 보여주기
        this.UIGroup.Sub_List.OnMainGroupShowEvent += new ShopUI_Sub_List.VoidEvent(this.OnMain_ListShowEvent);           //인테리어 , 의상  보여주기
        this.UIGroup.Sub_List.OnDeadDiaryEvent += new ShopUI_Sub_List.VoidEvent(this.OnDeadDiaryShowEvent);          //일기장 보여주기

        this.UIGroup.Item_List.OnItemMornigTabEvent += new ShopUI_ItemList.OnVoidEvent(this.OnMorningListEvent);              //아ㅇ침
        this.UIGroup.Item_List.OnItemAfterNoonTabEvent += new ShopUI_ItemList.OnVoidEvent(this.OnAfterListEvent);            //점심
        this.UIGroup.Item_List.OnItemNightNoonTabEvent += new ShopUI_ItemList.OnVoidEvent(this.OnNightListEvent);             //저녁
        this.UIGroup.Item_List.OnItemThemaTabEvent += new ShopUI_ItemList.OnVoidEvent(this.OnSub_ListShowEvent);               //테마
        this.UIGroup.Item_List.OnItemHealTabEvent += new ShopUI_ItemList.OnVoidEvent(this.OnHealListEvent);                       //캐릭터
        this.UIGroup.Item_List.OnItemCristalTabEvent += new ShopUI_ItemList.OnVoidEvent(this.OnCashListEvent);               //캐시상점
        this.UIGroup.Item_List.OnCharTabTabEvent += new ShopUI_ItemList.OnVoidEvent(this.OnCharUISubListEvent);        //캐릭터 꾸미기 UI
        this.UIGroup.Item_List.OnItemRankTabEvent += new ShopUI_ItemList.OnVoidEvent(this.OnRankListEvent);        //승급시험
        this.UIGroup.Item_List.OnHomeGroupShowEvent += new ShopUI_ItemList.OnVoidEvent(this.OnHomeGroupShow);        //메인화면 가기

        this.UIGroup.DiarySub_List.OnMorningListEvent += new DeadDiarySubUI.VoidEvent(this.OnDeadSubListMorningEvent);    //아침데이터수치 보여주기
        this.UIGroup.DiarySub_List.OnAfterListEvent += new DeadDiarySubUI.VoidEvent(this.OnDeadSubListAfterNoonEvent);     //낮
        this.UIGroup.DiarySub_List.OnNightListEvent += new DeadDiarySubUI.VoidEvent(this.OnDeadSubListNightEvent);         //밤
        this.UIGroup.DiarySub_List.OnReturnHomeEvent += new DeadDiarySubUI.VoidEvent(this.OnHomeGroupShow);          //메인 처음으로
        this.UIGroup.DiarySub_List.OnQuestGroupShowEvent += new DeadDiarySubUI.VoidEvent(this.OnQuestListEvent);     //퀘스트 가기 
        this.UIGroup.DiarySub_List.OnAchievementGroupShowEvent += new DeadDiarySubUI.VoidEvent(this.OnAchievementListEvent);     //업적 가기 

        this.UIGroup.DeadEventList.OnMorningDeadListEvent += new DeadGroupUI.OnVoidEvent(this.OnDeadSubListMorningEvent);     //아침데이터수치 보여주기
        this.UIGroup.DeadEventList.OnAfterNoonDeadListEvent += new DeadGroupUI.OnVoidEvent(this.OnDeadSubListAfterNoonEvent);    //낮
        this.UIGroup.DeadEventList.OnNightDeadListEvent += new DeadGroupUI.OnVoidEvent(this.OnDeadSubListNightEvent);        //밤
        this.UIGroup.DeadEventList.OnReturnListEvent += new DeadGroupUI.OnVoidEvent(this.OnReturnDiarySubListEvent);    //이전으로 (뒤로가기)
        this.UIGroup.DeadEventList.OnSelectButtonEvent += new DeadGroupUI.OnStringEvent(this.OnSelectDeadInfoEvent);    //상세 데이터 보기. 
        this.UIGroup.DeadEventList.OnReturnHomeEvent += new DeadGroupUI.OnVoidEvent(this.OnHomeGroupShow);  //메인 처음으로

        this.UIGroup.DeadInfoList.OnMorningDeadListEvent += new DeadInfoUI.OnVoidEvent(this.OnDeadSubListMorningEvent);     //아침데이터수치 보여주기
        this.UIGroup.DeadInfoList.OnAfterNoonDeadListEvent += new DeadInfoUI.OnVoidEvent(this.OnDeadSubListAfterNoonEvent);   //낮
        this.UIGroup.DeadInfoList.OnNightDeadListEvent += new DeadInfoUI.OnVoidEvent(this.OnDeadSubListNightEvent);       //밤
        this.UIGroup.DeadInfoList.OnReturnTypeListEvent += new DeadInfoUI.OnStringEvent(OnReturnDeadSubList);    //아침 낮 밤. 리스트로 보여주기

        this.UIGroup.QuestUIList.OnSelectButtonEvent += new QuestUI.OnIntEvent(this.OnQuestRewardEvent);
        this.UIGroup.QuestUIList.OnReturnHomeEvent += new QuestUI.OnVoidEvent(this.OnHomeGroupShow);
        this.UIGroup.QuestUIList.OnReturnListEvent +=new QuestUI.OnVoidEvent(this.OnReturnDiarySubListEvent);
       this.UIGroup.QuestUIList.OnAchievementGroupShowEvent += new QuestUI.OnVoidEvent(this.OnAchievementListEvent);

        // The character page's tabs reuse handler names from other pages. Morning opens the heal
        // list, After the rank list, Night the emoticon list, Quest the theme sub list and
        // Achievement the cash action.
        this.UIGroup.CharSubList.OnReturnHomeEvent +=new CharUI_Sub_List.VoidEvent(this.OnHomeGroupShow);
        this.UIGroup.CharSubList.OnMorningListEvent +=new CharUI_Sub_List.VoidEvent(this.OnHealListEvent);
        this.UIGroup.CharSubList.OnAfterListEvent +=new CharUI_Sub_List.VoidEvent(this.OnRankListEvent);
        this.UIGroup.CharSubList.OnNightListEvent +=new CharUI_Sub_List.VoidEvent(this.OnAddPlayerEvent);
        this.UIGroup.Item_List.OnAddPlayerEvent +=new ShopUI_ItemList.OnVoidEvent(OnAddPlayerEvent);
        this.UIGroup.CharSubList.OnQuestGroupShowEvent +=new CharUI_Sub_List.VoidEvent(this.OnSubListShowEvent);
        this.UIGroup.CharSubList.OnAchievementGroupShowEvent +=new CharUI_Sub_List.VoidEvent(this.OnCashListEvent);
    }
/// <summary>
/// Reloads the dead-event list for the time slot currently held by the DeadEventList page. A
/// CurTimeType other than MORNING, AFTERNOON or NIGHT leaves the screen unchanged.
/// </summary>
public void OnReturnDeadSubList(string EventType)
{
     string curType = UIGroup.DeadEventList.CurTimeType;

     if(curType.Equals("MORNING"))
     {
        OnDeadSubListMorningEvent();
     }
     else if(curType.Equals("AFTERNOON"))
     {
        OnDeadSubListAfterNoonEvent();
     }
     else if(curType.Equals("NIGHT"))
     {
        OnDeadSubListNightEvent();
     }
}
    /// <summary>
    /// Hides every page, then shows the one for Type. FromBack true means the call comes from back
    /// navigation, so the history is not touched.
    /// </summary>
    public void ShopUIGroupShow(SharedData.SHOPUI_GROUP Type, bool FromBack = false) {
        // Every page is hidden first, so only the page chosen below ends up visible.
        this.UIGroup.Main_List.ShopUI_ListShow(false);
        this.UIGroup.Sub_List.SubShopShow(false);
        this.UIGroup.Item_List.ShopItemShow(false);
        this.UIGroup.DiarySub_List.DlgShow(false);
        this.UIGroup.DeadEventList.DeadEventListShow(false);
        this.UIGroup.DeadInfoList.DeadInfoListShow(false);
        this.UIGroup.QuestUIList.QuestEventListShow(false);
        this.UIGroup.CharSubList.DlgShow(false);

        // Forward navigation adds to the history; back navigation passes true so the page it is
        // returning to is not pushed again.
        if (FromBack == false) {
            if (this.BackEventList.Count == 0) BackEventList.Add(Type);
            else {
                // List.Find returns default(SHOPUI_GROUP) when nothing matches. The page is
                // appended only when the result equals NONE_LIST, so a page already in the history
                // is not added a second time, even if that entry is further back than the newest
                // one.
                SharedData.SHOPUI_GROUP FoundType = BackEventList.Find(delegate(SharedData.SHOPUI_GROUP Data)
                {
                    return Data.Equals(Type);
                });
	
                if (FoundType.Equals(SharedData.SHOPUI_GROUP.NONE_LIST))
                {
                    BackEventList.Add(Type);
                }
            }
        }

        // A type without a case here leaves every page hidden. It still goes into the history and,
        // unless it is ITEM_LIST, into CurType.
        switch (Type) {
            case SharedData.SHOPUI_GROUP.MAIN_LIST:    //메인 스토어. 
                this.UIGroup.Main_List.ShopUI_ListShow(true);
            break;

            case SharedData.SHOPUI_GROUP.SUB_LIST:     //인테리어, 의상 페이지. 
                this.UIGroup.Sub_List.SetShopUIGroup(SharedData.SHOPUI_GROUP_TYPE.SUB_THEMA_GROUP);
                this.UIGroup.Sub_List.SubShopShow(true);
            break;

            case SharedData.SHOPUI_GROUP.CHAR_SUB_LIST:
                {
                    // ToggleGroupChange runs before the page becomes visible, so it opens in its
                    // refreshed state.
                    this.UIGroup.CharSubList.ToggleGroupChange();
                    this.UIGroup.CharSubList.DlgShow(true);
                }
                break;

            case SharedData.SHOPUI_GROUP.ITEM_LIST:   //인테리어, 의상 , 캐릭터, 캐시상점 리스트 페이지. 
                this.UIGroup.Item_List.ShopItemShow(true);             
            break;

            case SharedData.SHOPUI_GROUP.DIRARY_LIST: //일기장 메인 페이지. 
                this.UIGroup.Sub_List.SetShopUIGroup(SharedData.SHOPUI_GROUP_TYPE.DIARY_GROUP);
                this.UIGroup.Sub_List.SubShopShow(true);    //Home or Quest or Achievement . 
            break;

            case SharedData.SHOPUI_GROUP.DIRARY_DEAD_TIME_LIST:
                this.UIGroup.DiarySub_List.DlgShow(true);               //DeadEvent 페이지 보여주기. 
                // BestLiveDay is cast to int, so any fractional part is dropped before it reaches
                // the label.
                this.UIGroup.DiarySub_List.MaxLiveLabel((int)GameManager.Instance.PlayerData.BestLiveDay);
            break;

            case SharedData.SHOPUI_GROUP.DIRARY_DEAD_LIST:
               this.UIGroup.DeadEventList.DeadEventListShow(true);
            break;

            case SharedData.SHOPUI_GROUP.DIRARY_DEAD_INFO_LIST:
                this.UIGroup.DeadInfoList.DeadInfoListShow(true);
                break;

            case SharedData.SHOPUI_GROUP.QUEST_LIST:
                this.UIGroup.QuestUIList.QuestEventListShow(true);
                break;
        }

        // ITEM_LIST is left out so that CurType keeps the page the item list was opened from.
        // OnReturnListEvent relies on this to go back to it.
        if (Type != SharedData.SHOPUI_GROUP.ITEM_LIST) {
            CurType = Type;
        }
    }

    /// <summary>
    /// The back action on the dead-event and quest pages goes to the time-slot diary page, not to
    /// the previous history entry.
    /// </summary>
    private void OnReturnDiarySubListEvent(){  this.OnDeadDiaryShowEvent();  }
    /// <summary>
    /// Passes the quest id straight to outside listeners; no page changes here.
    /// </summary>
    private void OnQuestRewardEvent(int QuestID) { if (OnSelectQuestRewardEvent != null) OnSelectQuestRewardEvent(QuestID); }

    //Dead데이터 가져오기
    public void OnDeadSubListMorningEvent() {
        UIGroup.DeadEventList.SetDeadEventList("MORNING");
        ShopUIGroupShow(SharedData.SHOPUI_GROUP.DIRARY_DEAD_LIST, false);
    }
    public void OnDeadSubListAfterNoonEvent() {
        UIGroup.DeadEventList.SetDeadEventList("AFTERNOON");
        ShopUIGroupShow(SharedData.SHOPUI_GROUP.DIRARY_DEAD_LIST, false);
    }
    public void OnDeadSubListNightEvent() {
        UIGroup.DeadEventList.SetDeadEventList("NIGHT");
        ShopUIGroupShow(SharedData.SHOPUI_GROUP.DIRARY_DEAD_LIST, false);
    }
    /// <summary>
    /// The string from the selected row is passed on to the detail page, which fills itself before
    /// it is shown.
    /// </summary>
    private void OnSelectDeadInfoEvent(string Value)
    {
        this.UIGroup.DeadInfoList.SetDeadInfoList(Value);
        ShopUIGroupShow(SharedData.SHOPUI_GROUP.DIRARY_DEAD_INFO_LIST, false);
    }
    /// <summary>
    /// Clears the history and hands control to outside listeners. It does not hide any page itself,
    /// so leaving the shop is up to whoever handles the event.
    /// </summary>
    public void OnHomeGroupShow()
    {
        if (this.BackEventList.Count > 0)
        {
            BackEventList.Clear();
        }

        if (OnHomeGroupShowEvent != null) OnHomeGroupShowEvent();
    }
    /// <summary>
    /// Resets TraceType whether the manager is being shown or hidden.
    /// </summary>
    public void ShopUIManagerShow(bool show = false) {
        this.gameObject.SetActive(show);

        this.TraceType = SharedData.SHOPUI_GROUP.MAIN_LIST;
    }
    public void OnSelectItemEvent(int ID)
    {
        if (SelectItemEvent != null) SelectItemEvent(ID);
    }
    /// <summary>
    /// Goes back from the item list to the character page if that is where it was opened; in every
    /// other case it goes through OnSub_ListShowEvent.
    /// </summary>
    public void OnReturnListEvent()
    {
        if(CurType.Equals(SharedData.SHOPUI_GROUP.CHAR_SUB_LIST))
            OnCharUISubListEvent();
        else
        OnSub_ListShowEvent();
    }
    /// <summary>
    /// The three time-slot lists share the SUB_THEMA_GROUP tab layout. The number passed to the
    /// item page is 1, 2 or 3 for morning, afternoon and night.
    /// </summary>
    public void OnMorningListEvent() {
        UIGroup.Item_List.SetItemList(MorningItemList, GameManager.Instance.JapanValue ? "朝のアイテム" : "아침 아이템");
        UIGroup.Item_List.SetShopUIGroup(SharedData.SHOPUI_GROUP_TYPE.SUB_THEMA_GROUP, 1);
        ShopUIGroupShow(SharedData.SHOPUI_GROUP.ITEM_LIST, false);
    }
    public void OnAfterListEvent() {
        UIGroup.Item_List.SetItemList(AfterItemList, GameManager.Instance.JapanValue ? "昼のアイテム" : "점심 아이템");
        UIGroup.Item_List.SetShopUIGroup(SharedData.SHOPUI_GROUP_TYPE.SUB_THEMA_GROUP, 2);
        ShopUIGroupShow(SharedData.SHOPUI_GROUP.ITEM_LIST, false);
    }
    public void OnNightListEvent() {
        UIGroup.Item_List.SetItemList(NightItemList, GameManager.Instance.JapanValue ? "夜のアイテム" : "저녁 아이템");
        UIGroup.Item_List.SetShopUIGroup(SharedData.SHOPUI_GROUP_TYPE.SUB_THEMA_GROUP, 3);
        ShopUIGroupShow(SharedData.SHOPUI_GROUP.ITEM_LIST, false);
    }
    public void OnQuestListEvent() {

        // The quest page is filled with the player's current quest list each time it opens, so
        // progress made since the last visit shows up.
        UIGroup.QuestUIList.SetQuestEventList(GameManager.Instance.PlayerData.UserQuestList);
      ShopUIGroupShow(SharedData.SHOPUI_GROUP.QUEST_LIST, false);
    }
    public void OnAchievementListEvent()
    {
        // Achievements live outside this manager; only the event is raised, and no history is
        // recorded.
        if (OnAchievementGroupShowEvent != null) OnAchievementGroupShowEvent();
    }
    /// <summary>
    /// Neither the page nor the history changes. If content is ready, the offer wall is shown.
    /// Otherwise content is requested, and the user has to press again once it has loaded. When no
    /// offer wall exists, nothing happens.
    /// </summary>
    public void OnCashListEvent() {
        if(GameManager.Instance.TapJoyOfferWall != null)
        {
             if(GameManager.Instance.TapJoyOfferWall.IsContentReady() == true)
             {
                GameManager.Instance.TapJoyOfferWall.ShowContent();
             }
             else
             {
                GameManager.Instance.TapJoyOfferWall.RequestContent();
             }
        }   
    }
    public void OnCharUISubListEvent()
    {
        ShopUIGroupShow(SharedData.SHOPUI_GROUP.CHAR_SUB_LIST, false);
    }
    /// <summary>
    /// The rank, emoticon and heal lists all use CHAR_THEMA_GROUP with tab 2. The title picks
    /// Japanese or Korean text from JapanValue.
    /// </summary>
    public void OnRankListEvent()
    {
        UIGroup.Item_List.SetItemList(RankItemList, GameManager.Instance.JapanValue ? "昇級試験" : "승급시험");
        UIGroup.Item_List.SetShopUIGroup(SharedData.SHOPUI_GROUP_TYPE.CHAR_THEMA_GROUP, 2);
        ShopUIGroupShow(SharedData.SHOPUI_GROUP.ITEM_LIST, false);
    }
    public void OnAddPlayerEvent()
    {
        UIGroup.Item_List.SetItemList(CharEffectItemList, GameManager.Instance.JapanValue ? "顔文字" : "이모티");
        UIGroup.Item_List.SetShopUIGroup(SharedData.SHOPUI_GROUP_TYPE.CHAR_THEMA_GROUP, 2);
        ShopUIGroupShow(SharedData.SHOPUI_GROUP.ITEM_LIST, false);
    }
    public void OnHealListEvent() {
        UIGroup.Item_List.SetItemList(HealItemList, GameManager.Instance.JapanValue ? "キャラクター" : "캐릭터");
        UIGroup.Item_List.SetShopUIGroup(SharedData.SHOPUI_GROUP_TYPE.CHAR_THEMA_GROUP, 2);
        ShopUIGroupShow(SharedData.SHOPUI_GROUP.ITEM_LIST, false);
    }
    public void OnMain_ListShowEvent() { ShopUIGroupShow(SharedData.SHOPUI_GROUP.MAIN_LIST, false); }
    public void OnDeadDiaryShowEvent() { ShopUIGroupShow(SharedData.SHOPUI_GROUP.DIRARY_DEAD_TIME_LIST, false); }
    public void OnDiary_ListShowEvent() { ShopUIGroupShow(SharedData.SHOPUI_GROUP.DIRARY_LIST, false); }
    /// <summary>
    /// Unlike OnSub_ListShowEvent, this always sets the main theme group and goes to SUB_LIST,
    /// whatever the current page is.
    /// </summary>
    public void OnSubListShowEvent()
    {
        UIGroup.Sub_List.SetShopUIGroup(SharedData.SHOPUI_GROUP_TYPE.MAIN_THEMA_GROUP);
        ShopUIGroupShow(SharedData.SHOPUI_GROUP.SUB_LIST, false);
    }
    /// <summary>
    /// From the main list this opens the theme sub list. From anywhere else it re-shows CurType,
    /// which is the page the user was on before the item list.
    /// </summary>
    public void OnSub_ListShowEvent()
    {
        SharedData.SHOPUI_GROUP TempType = this.CurType;
        if (this.CurType == SharedData.SHOPUI_GROUP.MAIN_LIST)
        {
            UIGroup.Sub_List.SetShopUIGroup(SharedData.SHOPUI_GROUP_TYPE.MAIN_THEMA_GROUP);
            TempType = SharedData.SHOPUI_GROUP.SUB_LIST;
        }

        ShopUIGroupShow(TempType, false);
    }
    /// <summary>
    /// Walks the history one step back. An empty history, or a newest entry that is a root page,
    /// leaves the shop through OnHomeGroupShow.
    /// </summary>
    public void OnBackKeyEvent()
    {
        if (this.BackEventList.Count == 0)
        {
            OnHomeGroupShow();
            return;
        }

        // MAIN_LIST and DIRARY_LIST count as roots. For example, with history [MAIN_LIST,
        // ITEM_LIST] a back press removes ITEM_LIST and shows MAIN_LIST; a second press finds
        // MAIN_LIST last and goes home.
        if( this.BackEventList[BackEventList.Count - 1].Equals(SharedData.SHOPUI_GROUP.MAIN_LIST)||
            this.BackEventList[BackEventList.Count - 1].Equals(SharedData.SHOPUI_GROUP.DIRARY_LIST))
        {
            OnHomeGroupShow();
            return;
        }

        // The current page is dropped before the new last entry is read, so that entry is the page
        // to return to.
        this.BackEventList.RemoveAt(this.BackEventList.Count - 1);

        if (this.BackEventList.Count == 0)
        {
            OnHomeGroupShow();
        }
        else
        {
            // FromBack true stops ShopUIGroupShow from adding this page back to the history it was
            // just taken from.
            ShopUIGroupShow(this.BackEventList[this.BackEventList.Count - 1], true);
        }

    }
}
