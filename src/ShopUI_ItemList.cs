/*
 * Drives a scrolling shop panel. SetItemList fills a pool of item slots from a list of item ids,
 * and adds tab pages of slots when the pool runs short. Each slot's sprites and button state come
 * from the player's owned, placed and equipped items and from level and rank requirements.
 * SetShopUIGroup picks one of three group types, which relabels the three toggles and decides
 * which events OnSelectToggle and OnReturnListTab raise. ShopItemShow opens the panel with a scale
 * tween and builds page-indicator sprites, and drag callbacks suspend slot buttons while scrolling
 * and then highlight the indicator of the centred page.
 */
using UnityEngine;
using System.Collections.Generic;

public class ShopUI_ItemList : MonoBehaviour
{
    /// <summary>
    /// Scene references for the panel. The scroll view, centring helper, drag colliders and saved
    /// collider size used in Start and the drag callbacks are not declared here, so they come from
    /// the DragViewData base.
    /// </summary>
    [System.Serializable]
    public class ItemListGroup : SharedData.DragViewData
    {
		/// <summary>
		/// Parent of the tab pages that AddEventData instantiates; SetItemList repositions it after
		/// filling slots.
		/// </summary>
		public UIGrid SelectGrid;
        public UILabel TitleLabel;
        public UIButton ReturnListBtn;
        public UILabel ReturnListLabel;
        /// <summary>
        /// Parent of the page-indicator sprites made by CreateSpotList.
        /// </summary>
        public UIGrid SpotListGrid;

		/// <summary>
		/// Tab pages in creation order. OnItemListDragFinish pairs entry i with SpotList[i], and
		/// IsTabListActive hides any page whose slots are all inactive.
		/// </summary>
		public List<ShopTabComp> TabCompList; 
        /// <summary>
        /// Holds one indicator sprite per active tab page while the panel is shown;
        /// ShopItemShow(false) and SetItemList destroy its sprites and empty it.
        /// </summary>
        public List<UISprite> SpotList = new List<UISprite>();

		/// <summary>
		/// Flat pool of item slots. SetItemList fills it from index 0, and AddEventData appends a
		/// whole page of slots when the next index is missing.
		/// </summary>
		public List<ItemShopComp> EventList = new List<ItemShopComp> ();
    }

    public ItemListGroup UIGroup;
    public ShopUI_Toggle UIToggleGroup;

    public delegate void OnIntEvent(int ID);
    /// <summary>
    /// Raised by OnSelectSlot with the pressed slot's SlotNumber, which SetItemList sets to the
    /// item id.
    /// </summary>
    public event OnIntEvent SelectItemEvent;

    /// <summary>
    /// SetItemList assigns one of these to a slot icon: the first seven by an OBJ item's TypeAttr,
    /// EmotiAtlas for IMOTI items and IConAtlas for every other type.
    /// </summary>
    public UIAtlas BusAtlas;
    public UIAtlas SubAtlas;
    public UIAtlas CarAtlas;
    public UIAtlas WorkAtlas;
    public UIAtlas SchoolAtlas;
    public UIAtlas FitnessAtlas;
    public UIAtlas MovieAtlas;
    public UIAtlas EmotiAtlas;
    public UIAtlas IConAtlas;

    /// <summary>
    /// The events below are raised by OnSelectToggle, OnReturnListTab and OnHomGroupEvent, each
    /// after a null check, so an event with no subscriber is skipped.
    /// </summary>
    public delegate void OnVoidEvent();
    public event OnVoidEvent OnReturnListEvent;
    public event OnVoidEvent OnMainReturnListEvent;
    public event OnVoidEvent OnItemMornigTabEvent;
    public event OnVoidEvent OnItemAfterNoonTabEvent;
    public event OnVoidEvent OnItemNightNoonTabEvent;
    public event OnVoidEvent OnItemThemaTabEvent;
    public event OnVoidEvent OnItemHealTabEvent;
    public event OnVoidEvent OnItemRankTabEvent;
    public event OnVoidEvent OnCharTabTabEvent;
    public event OnVoidEvent OnItemCristalTabEvent;
    public event OnVoidEvent OnHomeGroupShowEvent;
    public event OnVoidEvent OnAddPlayerEvent;

    /// <summary>
    /// Set by SetShopUIGroup and read by OnSelectToggle and OnReturnListTab; until the first call
    /// it holds the enum's default value.
    /// </summary>
    protected SharedData.SHOPUI_GROUP_TYPE CurType;
	// Use this for initialization
	void Start () 
    {
		// Drag start enlarges the drag collider and disables slot buttons; the centring helper's
		// finish callback undoes that and updates the page indicators.
		UIGroup.ScrollView.onDragStarted += OnItemListDragStart;
        UIGroup.Center.onFinished += OnItemListDragFinish;

        // Saved once here so OnItemListDragFinish can put the collider back after
        // OnItemListDragStart resizes it.
        UIGroup.ColliderOrgSize = UIGroup.Collider.size;
        UIGroup.ColliderOrgCenter = UIGroup.Collider.center;

		// Only slots already in EventList at Start are wired here; pages added later by
		// AddEventData wire their own slots.
		foreach (ItemShopComp OneItemShop in UIGroup.EventList)
		{
            // The main button fires on release and the info button on click. Both go to
            // OnSelectSlot, which finds the slot from the sender's grandparent.
            UIHelper.RegisterUIButtonHandler(OneItemShop.Button, this.gameObject, new UiButtonHandlerWithSender(OnSelectSlot), UIButtonMessage.Trigger.OnRelease);
            UIHelper.RegisterUIButtonHandler(OneItemShop.InfoButton, this.gameObject, new UiButtonHandlerWithSender(OnSelectSlot), UIButtonMessage.Trigger.OnClick);
        }

        UIHelper.RegisterUIButtonHandler(UIGroup.ReturnListBtn, this.gameObject, new UiButtonHandlerWithSender(OnReturnListTab), UIButtonMessage.Trigger.OnRelease);

        // Toggle names arrive as strings such as "TOGGLE_1" and are turned into tab events by
        // OnSelectToggle according to CurType.
        UIToggleGroup.OnSelectToggleEvent += OnSelectToggle;
        UIToggleGroup.OnHomeEvent += OnHomGroupEvent;

        // In Japanese mode the return button's label gets Japanese text; otherwise it keeps its
        // scene text.
        if (Singleton<GameManager>.Instance.JapanValue)
            UIHelper.SetLabelText(UIGroup.ReturnListLabel, "リストヘ");
    }

    /// <summary>
    /// Passes the toggle group's home event on to OnHomeGroupShowEvent subscribers.
    /// </summary>
    void OnHomGroupEvent()
    {
        if (OnHomeGroupShowEvent != null)
            OnHomeGroupShowEvent();
    }

    /// <summary>
    /// Shows the toggle group and sets the text and sprite name of all three toggles for the given
    /// group, in Japanese or Korean by JapanValue, then stores the group in CurType. ToggleNumber
    /// is not read. A type outside the three cases leaves the toggle labels as they were but still
    /// updates CurType.
    /// </summary>
    public void SetShopUIGroup(SharedData.SHOPUI_GROUP_TYPE Type, int ToggleNumber)
    {
        UIToggle.current = null;
        UIToggleGroup.gameObject.SetActive(true);

        switch (Type)
        {
            case SharedData.SHOPUI_GROUP_TYPE.MAIN_THEMA_GROUP:
                UIToggleGroup.Toggel_1Label(Singleton<GameManager>.Instance.JapanValue ? "カスタマアイズ" : "꾸미기", "Button_theme");
                UIToggleGroup.Toggel_2Label(Singleton<GameManager>.Instance.JapanValue ? "キャラクター" : "캐릭터", "button_heal");
                UIToggleGroup.Toggel_3Label(Singleton<GameManager>.Instance.JapanValue ? "ゴールド" : "골드", "Button_crystal");
                break;
            case SharedData.SHOPUI_GROUP_TYPE.SUB_THEMA_GROUP:
                UIToggleGroup.Toggel_1Label(Singleton<GameManager>.Instance.JapanValue ? "朝" : "아침", "Button_morning");
                UIToggleGroup.Toggel_2Label(Singleton<GameManager>.Instance.JapanValue ? "昼" : "점심", "Button_lunch");
                UIToggleGroup.Toggel_3Label(Singleton<GameManager>.Instance.JapanValue ? "夜" : "저녁", "Button_evening");
                break;
            case SharedData.SHOPUI_GROUP_TYPE.CHAR_THEMA_GROUP:
                UIToggleGroup.Toggel_1Label(Singleton<GameManager>.Instance.JapanValue ? "ポーション" : "물약", "button_heal");
                UIToggleGroup.Toggel_2Label(Singleton<GameManager>.Instance.JapanValue ? "昇級" : "승급", "Button_lunch");
                UIToggleGroup.Toggel_3Label(Singleton<GameManager>.Instance.JapanValue ? "顔文字" : "이모티", "Button_evening");
                break;
        }

        CurType = Type;
    }
    /// <summary>
    /// Maps a toggle name to an event for the current group. For MAIN, TOGGLE_1/2/3 raise the
    /// theme, character and crystal events; for SUB, the morning, afternoon and night events; for
    /// CHAR, the heal, rank and add-player events. Any other name, or a CurType outside these
    /// three, raises nothing.
    /// </summary>
    void OnSelectToggle(string Name)
    {
        // A toggle event that arrives while this object is inactive is ignored, so no tab event
        // fires for a hidden list.
        if (!this.gameObject.activeSelf) return;

        switch (CurType)
        {
            case SharedData.SHOPUI_GROUP_TYPE.MAIN_THEMA_GROUP:
                if (Name.Equals("TOGGLE_2"))
                {
                    if (OnCharTabTabEvent != null) OnCharTabTabEvent();
                }
                else if (Name.Equals("TOGGLE_3"))
                {
                    if (OnItemCristalTabEvent != null) OnItemCristalTabEvent();
                }
                else if (Name.Equals("TOGGLE_1"))
                {
                    if (OnItemThemaTabEvent != null) OnItemThemaTabEvent();
                }
                break;
            case SharedData.SHOPUI_GROUP_TYPE.SUB_THEMA_GROUP:
                if (Name.Equals("TOGGLE_2"))
                {
                    if (OnItemAfterNoonTabEvent != null) OnItemAfterNoonTabEvent();
                }
                else if (Name.Equals("TOGGLE_3"))
                {
                    if (OnItemNightNoonTabEvent != null) OnItemNightNoonTabEvent();
                }
                else if (Name.Equals("TOGGLE_1"))
                {
                    if (OnItemMornigTabEvent != null) OnItemMornigTabEvent();
                }
                break;
            case SharedData.SHOPUI_GROUP_TYPE.CHAR_THEMA_GROUP:
                if (Name.Equals("TOGGLE_2"))
                {
                    if (OnItemRankTabEvent != null) OnItemRankTabEvent();
                }
                else if (Name.Equals("TOGGLE_3"))
                {
                    if (OnAddPlayerEvent != null) OnAddPlayerEvent();
                }
                else if (Name.Equals("TOGGLE_1"))
                {
                    if (OnItemHealTabEvent != null) OnItemHealTabEvent();
                }
                break;
        }
    }

    /// <summary>
    /// Opens or closes the panel. Opening plays a fresh 0-to-1 scale tween over 0.3 seconds and
    /// adds indicator sprites; closing destroys every indicator sprite. The toggle group and this
    /// object both follow the show value, so calling with no argument hides them.
    /// </summary>
    public void ShopItemShow(bool show = false)
    {
        UIToggleGroup.gameObject.SetActive(show);

        if (show)
        {
            // Any existing tween is destroyed rather than reused, so the new one always starts
            // from scale 0 with the settings below.
            TweenScale TweenInfo = this.gameObject.GetComponent<TweenScale>();
            if (TweenInfo != null) Destroy(TweenInfo);

            TweenInfo = this.gameObject.AddComponent<TweenScale>();
            TweenInfo.from = new Vector3(0f, 0f, 0f);
            TweenInfo.to = new Vector3(1f, 1f, 1f);
            TweenInfo.duration = 0.3f;
            TweenInfo.ignoreTimeScale = false;

            // CreateSpotList counts the pages left active by the last SetItemList and appends to
            // SpotList without clearing it.
            CreateSpotList();
            UIGroup.SpotListGrid.Reposition();
        }
        else
        {
            // Unity's Destroy takes effect at the end of the frame, so each sprite is detached
            // first to leave the grid at once. The list is then emptied so later code sees no
            // indicators.
            foreach (UISprite Spot in this.UIGroup.SpotList)
            {
                Spot.transform.parent = null;
                Destroy(Spot.gameObject);
            }
            this.UIGroup.SpotList.Clear();
        }
        this.gameObject.SetActive(show);
    }

    /// <summary>
    /// The main theme group raises OnMainReturnListEvent; every other group, including the
    /// character group, raises OnReturnListEvent.
    /// </summary>
    void OnReturnListTab(GameObject Obj)
    {
        if (CurType.Equals(SharedData.SHOPUI_GROUP_TYPE.MAIN_THEMA_GROUP))
        {
            if (OnMainReturnListEvent != null) OnMainReturnListEvent();
        }
        else if (CurType.Equals(SharedData.SHOPUI_GROUP_TYPE.CHAR_THEMA_GROUP))
        {
            if (OnReturnListEvent != null) OnReturnListEvent();
        }
        else
        {
            if (OnReturnListEvent != null) OnReturnListEvent();
        }
    }

    /// <summary>
    /// Hides all level sprites of slot CurID, then shows the first CurLevel of them; for example
    /// CurLevel 3 leaves sprites 0 to 2 visible. CurLevel must not exceed the slot's StartList
    /// count or the index throws, and zero or less shows none.
    /// </summary>
    public void LvStarList(int CurID, int CurLevel)
    {
        HideLvStartList(CurID);
        for (int Count = 0; Count < CurLevel; Count++)
        {
            UIGroup.EventList[CurID].StartList[Count].gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Hides every level sprite of slot CurID; CurID must be a valid EventList index.
    /// </summary>
    public void HideLvStartList(int CurID)
    {
        foreach (UISprite Spr in UIGroup.EventList[CurID].StartList)
        {
            Spr.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Rebuilds the slot pool from ItemList and sets the panel title. Every slot is reset and
    /// hidden and the indicators are destroyed. Ids are then placed into consecutive slots from
    /// index 0, skipping ids with no table entry or no icon sprite. Empty pages are hidden, the
    /// grid is repositioned, the scroll panel goes back to its start, and indicators come back only
    /// when ShopItemShow(true) runs CreateSpotList.
    /// </summary>
    public void SetItemList(List<int> ItemList, string TitleName)
    {
        AllItemListCompHide();

        foreach (UISprite Spot in this.UIGroup.SpotList)
        {
            Spot.transform.parent = null;
            Destroy(Spot.gameObject);
        }
        this.UIGroup.SpotList.Clear();

        // The drag collider stays off while slots are rebuilt and is enabled again near the end of
        // the method.
        BoxCollider DragView = UIGroup.DragView.GetComponent<BoxCollider>();
        DragView.enabled = false;

        // Count is the next slot to fill and ListCount the next id to read. Example: ids [10, 11,
        // 12] with no table entry for 11 put 10 in slot 0 and 12 in slot 1. The loop then finds
        // the ids used up and steps Count to 3 to exit.
        int ListCount = 0;
        for (int Count = 0; Count < ItemList.Count; )
        {
            // Once every id is read, the remaining passes only move Count up to the ItemList.Count
            // bound; no further slot is touched.
            if (ItemList.Count <= ListCount)
            {
                Count++;
                continue;
            }

            ItemDataTableDesc Desc = Singleton<GameManager>.Instance.ItemDataManager.GetItemDataDesc(ItemList[ListCount]);
            // An id with no table entry uses no slot: ListCount moves on and this slot, if the pool
            // has it yet, is cleared for the next id.
            if (Desc == null)
            {
                ListCount++;
                if (Count < UIGroup.EventList.Count)
                    UIGroup.EventList[Count].InitGroupData();
                continue;
            }

            // The pool grows by a whole page when the next slot does not exist yet; AddEventData
            // appends that page's slots to EventList so EventList[Count] can be filled.
            if (Count >= UIGroup.EventList.Count)
                AddEventData();

            // THEME, OBJ and IMOTI items, and other items whose TypeAttr is RANK, show Desc.Value
            // level sprites. INAPP items hide them and get the suffix "원" after the cost, and all
            // others hide them.
            string CostName = string.Empty;
            if (Desc.Type.Equals(SharedData.ITEM_TYPE.THEME) 
                || Desc.Type.Equals(SharedData.ITEM_TYPE.OBJ)
                || Desc.Type.Equals(SharedData.ITEM_TYPE.IMOTI))
            {
                LvStarList(Count, Desc.Value);
            }
            else if (Desc.Type.Equals(SharedData.ITEM_TYPE.INAPP))
            {
                HideLvStartList(Count);
                CostName = "원";
            }
            else if (Desc.TypeAttr.Equals("RANK"))
            {
                LvStarList(Count, Desc.Value);
            }
            else
            {
                HideLvStartList(Count);
            }

            // The n0 format adds group separators and drops decimals; for example a cost of 12000
            // shows as 12,000 in an English culture, followed by any suffix.
            string CostValue = string.Format("{0:n0}", Desc.Cost);
            UIHelper.SetLabelText(UIGroup.EventList[Count].CostLabel, CostValue + CostName);

            UIHelper.SetLabelText(UIGroup.EventList[Count].Title, Desc.Name);

            UIGroup.EventList[Count].ActiveGroupShow(true);


            if (Singleton<GameManager>.Instance.JapanValue)
                UIHelper.SetLabelText(UIGroup.EventList[Count].InfoBtnLabel, "詳細表示");
            
            #region 재구매 가능 아이템
            UIGroup.EventList[Count].LvSpr.gameObject.SetActive(false);
            // An id already in the player's UserItemList is shown as bought; otherwise the
            // purchase requirements below decide the slot's look.
            ClientItemData Check_Item = Singleton<GameManager>.Instance.PlayerData.UserItemList.Find(data => (int)data.ItemData == ItemList[ListCount]);
            if (Check_Item != null)
            {
                // The sprite is disabled while its name changes and the widget is resized to the
                // new atlas sprite's size, then it is enabled again.
                UIGroup.EventList[Count].BuySuccSpr.enabled = false;
                if (Desc.Type.Equals(SharedData.ITEM_TYPE.STAT))
                    UIGroup.EventList[Count].BuySuccSpr.spriteName = "icon_large";
                else UIGroup.EventList[Count].BuySuccSpr.spriteName = "box_complete";

                UIGroup.EventList[Count].LvSpr.spriteName = "box_item_02";

                UIWidget SuccWidget = UIGroup.EventList[Count].BuySuccSpr.GetComponent<UIWidget>();
                if (SuccWidget != null)
                {
                    SuccWidget.width = UIGroup.EventList[Count].BuySuccSpr.GetAtlasSprite().width;
                    SuccWidget.height = UIGroup.EventList[Count].BuySuccSpr.GetAtlasSprite().height;
                }

                UIGroup.EventList[Count].BuySuccSpr.enabled = true;

                //오브젝트의 경우 사용 가능하다.
				if (Desc.Type.Equals(SharedData.ITEM_TYPE.OBJ))
				{
					UIGroup.EventList[Count].BuySuccShow();
                    UIGroup.EventList[Count].Button.enabled = true;
					// An owned OBJ item counts as placed when UserActiveItemList has an entry with
					// its id. Placed shows the button_08 look and the placed label, and not placed
					// shows button_09 and the place label.
					ClientActiveItemData PlacedItem = Singleton<GameManager>.Instance.PlayerData.UserActiveItemList.Find ((ClientActiveItemData Active) => 
					{
						return Active.ItemID.Equals(ItemList[ListCount]);
					});

					if (PlacedItem == null)
					{
                        UIGroup.EventList[Count].Button.normalSprite = "button_09";
                        UIGroup.EventList[Count].Button.pressedSprite = "button_09";
                        UIGroup.EventList[Count].Button.hoverSprite = "button_09";
                        UIGroup.EventList[Count].Button.disabledSprite = "button_09";
                        UIGroup.EventList[Count].BtnLabel.gameObject.SetActive(true);
                        UIHelper.SetLabelText(UIGroup.EventList[Count].BtnLabel, Singleton<GameManager>.Instance.JapanValue ? "配置する" : "배치하기");
					}
					else
					{
                        UIGroup.EventList[Count].Button.normalSprite = "button_08";
                        UIGroup.EventList[Count].Button.pressedSprite = "button_08";
                        UIGroup.EventList[Count].Button.hoverSprite = "button_08";
                        UIGroup.EventList[Count].Button.disabledSprite = "button_08";
                        UIGroup.EventList[Count].BtnLabel.gameObject.SetActive(true);
                        UIHelper.SetLabelText(UIGroup.EventList[Count].BtnLabel, Singleton<GameManager>.Instance.JapanValue ? "配置中" : "배치중");
					}
				}
                else if (Desc.Type.Equals(SharedData.ITEM_TYPE.IMOTI))
                {
                    UIGroup.EventList[Count].BuySuccShow();
                    UIGroup.EventList[Count].Button.enabled = true;
                    // An owned emoticon is the active one when its id equals
                    // PlayerData.AddCharEffectValue. That one gets the button_08 look and placed
                    // label, and the others get button_09 and the place label.
                    if (Singleton<GameManager>.Instance.PlayerData.AddCharEffectValue != ItemList[ListCount])
                    {
                        UIGroup.EventList[Count].Button.normalSprite = "button_09";
                        UIGroup.EventList[Count].Button.pressedSprite = "button_09";
                        UIGroup.EventList[Count].Button.hoverSprite = "button_09";
                        UIGroup.EventList[Count].Button.disabledSprite = "button_09";
                        UIGroup.EventList[Count].BtnLabel.gameObject.SetActive(true);
                        UIHelper.SetLabelText(UIGroup.EventList[Count].BtnLabel, Singleton<GameManager>.Instance.JapanValue ? "配置する" : "배치하기");
                    }
                    else if (Singleton<GameManager>.Instance.PlayerData.AddCharEffectValue == ItemList[ListCount])
                    {
                        UIGroup.EventList[Count].Button.normalSprite = "button_08";
                        UIGroup.EventList[Count].Button.pressedSprite = "button_08";
                        UIGroup.EventList[Count].Button.hoverSprite = "button_08";
                        UIGroup.EventList[Count].Button.disabledSprite = "button_08";
                        UIGroup.EventList[Count].BtnLabel.gameObject.SetActive(true);
                        UIHelper.SetLabelText(UIGroup.EventList[Count].BtnLabel, Singleton<GameManager>.Instance.JapanValue ? "配置中" : "배치중");
                    }
                }
				else
				{
                    // Other owned item types get a disabled button_08 button with the done label.
                    UIGroup.EventList[Count].BuySuccShow();
                    UIGroup.EventList[Count].Button.enabled = false;
                    UIGroup.EventList[Count].Button.normalSprite = "button_08";
                    UIGroup.EventList[Count].Button.pressedSprite = "button_08";
                    UIGroup.EventList[Count].Button.hoverSprite = "button_08";
                    UIGroup.EventList[Count].Button.disabledSprite = "button_08";

                    UIGroup.EventList[Count].BtnLabel.gameObject.SetActive(true);
                    UIHelper.SetLabelText(UIGroup.EventList[Count].BtnLabel, Singleton<GameManager>.Instance.JapanValue ? "完了" : "완료");
				}
            }
            else
            {
                // For unowned items, Desc.Check_Item names a prerequisite item that must be owned
                // and Desc.Check_Rank a minimum player rank.
                ClientItemData Check_Item_Limited = Singleton<GameManager>.Instance.PlayerData.UserItemList.Find(data => (int)data.ItemData == Desc.Check_Item);
                int CurRankValue = (int)Singleton<GameManager>.Instance.PlayerData.Rank;
                // && binds tighter than ||, so this reads (not INAPP and prerequisite unmet) or
                // item level above the player's, and the level test applies to INAPP items too.
                // Example: a non-INAPP item with Check_Item 0 and Level 5 is restricted only while
                // the player's level is below 5.
                if (!Desc.Type.Equals(SharedData.ITEM_TYPE.INAPP) &&
                    (Desc.Check_Item != 0 && (Check_Item_Limited == null || CurRankValue < Desc.Check_Rank)) ||
                    Desc.Level > Singleton<GameManager>.Instance.PlayerData.Level)

                {
                    // A restricted slot has its active group hidden and gets the box_item_04
                    // frame; an available one gets the box_item_02 frame.
                    UIGroup.EventList[Count].ActiveGroupShow(false);
                    UIGroup.EventList[Count].LvSpr.spriteName = "box_item_04";
                }
                else UIGroup.EventList[Count].LvSpr.spriteName = "box_item_02";

                UIGroup.EventList[Count].LvSpr.enabled = false;

                // Unowned slots always end with an enabled button_09 button and the button label
                // hidden, whether restricted or not.
                UIGroup.EventList[Count].Button.enabled = true;
                UIGroup.EventList[Count].Button.normalSprite = "button_09";
                UIGroup.EventList[Count].Button.pressedSprite = "button_09";
                UIGroup.EventList[Count].Button.hoverSprite = "button_09";
                UIGroup.EventList[Count].Button.disabledSprite = "button_09";
                UIGroup.EventList[Count].BtnLabel.gameObject.SetActive(false);
            }
            #endregion
			
            // The frame sprite chosen above is resized to its atlas size with the same disable,
            // resize, enable steps.
            UIGroup.EventList[Count].LvSpr.enabled = false;

            UIWidget Widget = UIGroup.EventList[Count].LvSpr.GetComponent<UIWidget>();
            if (Widget != null)
            {
                Widget.width = UIGroup.EventList[Count].LvSpr.GetAtlasSprite().width;
                Widget.height = UIGroup.EventList[Count].LvSpr.GetAtlasSprite().height;
            }

            UIGroup.EventList[Count].LvSpr.enabled = true;

            // The icon stays disabled until its atlas, sprite name and size are set, and the whole
            // slot is dropped if the sprite is not found.
            UIGroup.EventList[Count].IConSpr.gameObject.SetActive(true);
            UIGroup.EventList[Count].IConSpr.enabled = false;
            // Only ".png" is removed from the table's icon name, for example "abc.png" becomes
            // "abc".
            string SprName = Desc.IConName.Replace(".png", string.Empty);
            // OBJ items get a bracketed category prefix on the title, in Japanese or Korean, plus
            // that category's atlas; WORK, SLEEP and HOOKY share WorkAtlas. A TypeAttr matching
            // none of these keeps the plain title and whatever atlas the slot last had.
            if (Desc.Type.Equals(SharedData.ITEM_TYPE.OBJ))
            {
                if (Desc.TypeAttr.Equals("BUS"))
                {
                    UIHelper.SetLabelText(UIGroup.EventList[Count].Title, Singleton<GameManager>.Instance.JapanValue ? "[バース]" + Desc.Name : "[버스]" + Desc.Name);
                    UIGroup.EventList[Count].IConSpr.atlas = this.BusAtlas;
                }
                else if (Desc.TypeAttr.Equals("SUB"))
                {
                    UIHelper.SetLabelText(UIGroup.EventList[Count].Title, Singleton<GameManager>.Instance.JapanValue ? "[地下鉄]" + Desc.Name : "[지하철]" + Desc.Name);
                    UIGroup.EventList[Count].IConSpr.atlas = this.SubAtlas;
                }
                else if (Desc.TypeAttr.Equals("CAR"))
                {
                    UIHelper.SetLabelText(UIGroup.EventList[Count].Title, Singleton<GameManager>.Instance.JapanValue ? "[自動車]" + Desc.Name : "[자동차]" + Desc.Name);
                    UIGroup.EventList[Count].IConSpr.atlas = this.CarAtlas;
                }
                else if (Desc.TypeAttr.Equals("WORK") || Desc.TypeAttr.Equals("SLEEP") || Desc.TypeAttr.Equals("HOOKY"))
                {
                    UIHelper.SetLabelText(UIGroup.EventList[Count].Title, Singleton<GameManager>.Instance.JapanValue ? "[会社]" + Desc.Name : "[회사]" + Desc.Name);
                    UIGroup.EventList[Count].IConSpr.atlas = this.WorkAtlas;
                }
                else if (Desc.TypeAttr.Equals("SHOOL"))
                {
                    UIHelper.SetLabelText(UIGroup.EventList[Count].Title, Singleton<GameManager>.Instance.JapanValue ? "[レッスン]" + Desc.Name : "[학원]" + Desc.Name);
                    UIGroup.EventList[Count].IConSpr.atlas = this.SchoolAtlas;
                }
                else if (Desc.TypeAttr.Equals("FITNESS"))
                {
                    UIHelper.SetLabelText(UIGroup.EventList[Count].Title, Singleton<GameManager>.Instance.JapanValue ? "[ジム]" + Desc.Name : "[헬스장]" + Desc.Name);
                    UIGroup.EventList[Count].IConSpr.atlas = this.FitnessAtlas;
                }
                else if (Desc.TypeAttr.Equals("CGV"))
                {
                    UIHelper.SetLabelText(UIGroup.EventList[Count].Title, Singleton<GameManager>.Instance.JapanValue ? "[映画館]" + Desc.Name : "[극장]" + Desc.Name);
                    UIGroup.EventList[Count].IConSpr.atlas = this.MovieAtlas;
                }
            }
            else if (Desc.Type.Equals(SharedData.ITEM_TYPE.IMOTI))
            {
                UIGroup.EventList[Count].IConSpr.atlas = this.EmotiAtlas;
            }
            else
            {
                // For IConAtlas icons, a slot whose LockGroup is active uses the name with "Gray"
                // appended, for example "abc" becomes "abcGray".
                UIGroup.EventList[Count].IConSpr.atlas = this.IConAtlas;

                if(UIGroup.EventList[Count].LockGroup.activeSelf)
                    SprName += "Gray";
            }

            // An item with no icon name shows "icon_lock".
            if (SprName.Equals(string.Empty))
            {
                UIGroup.EventList[Count].IConSpr.spriteName = "icon_lock";
            }
            else UIGroup.EventList[Count].IConSpr.spriteName = SprName;

            // A sprite name missing from the chosen atlas discards the id like a missing table
            // entry: the slot is reset and reused for the next id.
            if (UIGroup.EventList[Count].IConSpr.GetAtlasSprite() == null)
            {
                ListCount++;
                UIGroup.EventList[Count].InitGroupData();
                continue;
            }

            Widget = UIGroup.EventList[Count].IConSpr.GetComponent<UIWidget>();
            if (Widget != null)
            {
                Widget.width = UIGroup.EventList[Count].IConSpr.GetAtlasSprite().width;
                Widget.height = UIGroup.EventList[Count].IConSpr.GetAtlasSprite().height;
				// OBJ and IMOTI icons are scaled uniformly by Desc.TargetLinkID, so a value of 2
				// doubles the icon, while other icons use scale 1. Rotation is reset in both
				// cases.
				if (Desc.Type.Equals(SharedData.ITEM_TYPE.OBJ)
                    || Desc.Type.Equals(SharedData.ITEM_TYPE.IMOTI))
				{
					Widget.gameObject.transform.localScale = new Vector3(Desc.TargetLinkID, Desc.TargetLinkID, Desc.TargetLinkID);
				}
				else
				{
					Widget.gameObject.transform.localScale = Vector3.one;
				}
				Widget.gameObject.transform.localEulerAngles = Vector3.zero;
            }

            UIGroup.EventList[Count].IConSpr.enabled = true;

            // SlotNumber holds the item id; OnSelectSlot and RefreshItemGroup look slots up by it.
            UIGroup.EventList[Count].SlotNumber = ItemList[ListCount];
            UIGroup.EventList[Count].gameObject.SetActive(true);

            // Only a filled slot advances Count, so the filled slots stay contiguous from index 0.
            Count++;
            ListCount++;
        }

        // Pages whose slots all stayed hidden are deactivated, so the grid and later indicator
        // counts cover only pages with items.
        IsTabListActive();

        UIGroup.SelectGrid.enabled = true;
        UIGroup.SelectGrid.Reposition();

        UIHelper.SetLabelText(UIGroup.TitleLabel, TitleName);
        // The scroll panel returns to its start so a new list opens at its first page.
        UIGroup.ScrollView.GetPanel().gameObject.transform.localPosition = Vector3.zero;
        UIGroup.ScrollView.GetPanel().clipOffset = Vector2.zero;
        DragView.enabled = true;

        // Restores slot button colliders and the drag collider's saved size. With SpotList emptied
        // above, it returns before touching any indicator.
        OnItemListDragFinish();
    }

    /// <summary>
    /// Re-applies the owned-state display to the slot holding ItemID, using the same rules as
    /// SetItemList's owned branch, without rebuilding the list. Only the first slot whose
    /// SlotNumber matches is changed, and nothing happens when none matches.
    /// </summary>
    public void RefreshItemGroup(int ItemID)
    {
        for (int Count = 0; Count < UIGroup.EventList.Count; Count++)
        {
            if (UIGroup.EventList[Count].SlotNumber == ItemID)
            {
                ItemDataTableDesc Desc = Singleton<GameManager>.Instance.ItemDataManager.GetItemDataDesc(ItemID);

                UIGroup.EventList[Count].BuySuccSpr.enabled = false;
                if (Desc.Type.Equals(SharedData.ITEM_TYPE.STAT))
                    UIGroup.EventList[Count].BuySuccSpr.spriteName = "icon_large";
                else UIGroup.EventList[Count].BuySuccSpr.spriteName = "box_complete";

                UIGroup.EventList[Count].LvSpr.spriteName = "box_item_02";

                UIWidget Widget = UIGroup.EventList[Count].BuySuccSpr.GetComponent<UIWidget>();
                if (Widget != null)
                {
                    Widget.width = UIGroup.EventList[Count].BuySuccSpr.GetAtlasSprite().width;
                    Widget.height = UIGroup.EventList[Count].BuySuccSpr.GetAtlasSprite().height;
                }

                UIGroup.EventList[Count].BuySuccSpr.enabled = true;

                if (Desc.Type.Equals(SharedData.ITEM_TYPE.OBJ))
                {
                    UIGroup.EventList[Count].Button.enabled = true;
                    UIGroup.EventList[Count].BuySuccShow();
                    ClientActiveItemData PlacedItem = Singleton<GameManager>.Instance.PlayerData.UserActiveItemList.Find((ClientActiveItemData Active) =>
                    {
                        return Active.ItemID.Equals(ItemID);
                    });

                    if (PlacedItem == null)
                    {
                        UIGroup.EventList[Count].Button.normalSprite = "button_09";
                        UIGroup.EventList[Count].Button.pressedSprite = "button_09";
                        UIGroup.EventList[Count].Button.hoverSprite = "button_09";
                        UIGroup.EventList[Count].Button.disabledSprite = "button_09";
                        UIGroup.EventList[Count].BtnLabel.gameObject.SetActive(true);
                        UIHelper.SetLabelText(UIGroup.EventList[Count].BtnLabel, Singleton<GameManager>.Instance.JapanValue ? "配置する" : "배치하기");
                    }
                    else
                    {
                        UIGroup.EventList[Count].Button.normalSprite = "button_08";
                        UIGroup.EventList[Count].Button.pressedSprite = "button_08";
                        UIGroup.EventList[Count].Button.hoverSprite = "button_08";
                        UIGroup.EventList[Count].Button.disabledSprite = "button_08";
                        UIGroup.EventList[Count].BtnLabel.gameObject.SetActive(true);
                        UIHelper.SetLabelText(UIGroup.EventList[Count].BtnLabel, Singleton<GameManager>.Instance.JapanValue ? "配置中" : "배치중");
                    }
                }
                else if (Desc.Type.Equals(SharedData.ITEM_TYPE.IMOTI))
                {
                    UIGroup.EventList[Count].BuySuccShow();
                    UIGroup.EventList[Count].Button.enabled = true;
                    if (Singleton<GameManager>.Instance.PlayerData.AddCharEffectValue != ItemID)
                    {
                        UIGroup.EventList[Count].Button.normalSprite = "button_09";
                        UIGroup.EventList[Count].Button.pressedSprite = "button_09";
                        UIGroup.EventList[Count].Button.hoverSprite = "button_09";
                        UIGroup.EventList[Count].Button.disabledSprite = "button_09";
                        UIGroup.EventList[Count].BtnLabel.gameObject.SetActive(true);
                        UIHelper.SetLabelText(UIGroup.EventList[Count].BtnLabel, Singleton<GameManager>.Instance.JapanValue ? "配置する" : "배치하기");
                    }
                    else
                    {
                        UIGroup.EventList[Count].Button.normalSprite = "button_08";
                        UIGroup.EventList[Count].Button.pressedSprite = "button_08";
                        UIGroup.EventList[Count].Button.hoverSprite = "button_08";
                        UIGroup.EventList[Count].Button.disabledSprite = "button_08";
                        UIGroup.EventList[Count].BtnLabel.gameObject.SetActive(true);
                        UIHelper.SetLabelText(UIGroup.EventList[Count].BtnLabel, Singleton<GameManager>.Instance.JapanValue ? "配置中" : "배치중");
                    }
                }
                else
                {
                    // Other owned item types get the done label and the button_08 look. Here the
                    // button ends enabled, while SetItemList leaves it disabled for the same item.
                    UIGroup.EventList[Count].BuySuccShow();
                    UIGroup.EventList[Count].Button.enabled = false;
                    UIGroup.EventList[Count].Button.normalSprite = "button_08";
                    UIGroup.EventList[Count].Button.pressedSprite = "button_08";
                    UIGroup.EventList[Count].Button.hoverSprite = "button_08";
                    UIGroup.EventList[Count].Button.disabledSprite = "button_08";

                    UIGroup.EventList[Count].BtnLabel.gameObject.SetActive(true);
                    UIHelper.SetLabelText(UIGroup.EventList[Count].BtnLabel, Singleton<GameManager>.Instance.JapanValue ? "完了" : "완료");
                    UIGroup.EventList[Count].Button.enabled = true;
				}
                break;
            }
        }
    }

    /// <summary>
    /// Returns true when no slot in the list is active; an empty list also returns true.
    /// </summary>
    bool IsShopAllItemHide(List<ItemShopComp> List)
    {
        foreach(ItemShopComp Comp in List)
        {
            if (Comp.gameObject.activeSelf)
                return false;
        }
        return true;
    }

	/// <summary>
	/// Activates each tab page that has at least one active slot and deactivates the rest, so it
	/// has to run after SetItemList has shown its slots.
	/// </summary>
	void IsTabListActive()
	{
		foreach(ShopTabComp Comp in UIGroup.TabCompList)
		{
            if (IsShopAllItemHide(Comp.List))
            {
                Comp.gameObject.SetActive(false);
            }
            else Comp.gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// Counts active tab pages. CreateSpotList uses it for the number of indicators and
	/// OnItemListDragFinish for how many indicators to update.
	/// </summary>
	int TablListActiveCount()
	{
		int Count = 0;
		foreach(ShopTabComp Comp in UIGroup.TabCompList)
		{
			if (!Comp.gameObject.activeSelf)
				continue;
			
			++Count;
		}

		return Count;
	}

   /// <summary>
   /// Adds one indicator sprite per active tab page under SpotListGrid. Nothing is added when no
   /// page is active, and it stops at the first prefab instance that cannot be created.
   /// </summary>
   void CreateSpotList()
    {
        int TablCount = TablListActiveCount();
		if (TablCount == 0)
			return;
		
		for (int Count = 0; Count < TablCount; Count++)
        {
            // The prefab is loaded from Resources again on each pass.
            Object Prefab = Resources.Load("PrefabData/[UI_GROUP]/[UI_COMP]/[SPORT]");
            GameObject Obj = Instantiate(Prefab) as GameObject;
            if (Obj == null) return;

            UISprite UIObj = Obj.GetComponent<UISprite>();

            // Setting the parent keeps the world scale, so the local scale is reset to 1 to match
            // the grid.
            Obj.transform.parent = UIGroup.SpotListGrid.transform;
            Obj.transform.localScale = new Vector3(1, 1, 1);

            UIGroup.SpotList.Add(UIObj);
        }
        UIGroup.SpotListGrid.Reposition();
    }

	/// <summary>
	/// Instantiates one tab page under SelectGrid and adds it to TabCompList. Each non-null slot in
	/// the page has both buttons wired to OnSelectSlot, is reset and hidden, and is appended to
	/// EventList. If the prefab instance cannot be created, nothing is added.
	/// </summary>
	void AddEventData()
	{
		Object Prefab = Resources.Load("PrefabData/[UI_GROUP]/[UI_COMP]/[SHOP_TAB]");
		GameObject Obj = Instantiate(Prefab) as GameObject;
		if (Obj == null)
			return;

		Obj.transform.parent = UIGroup.SelectGrid.transform;
		Obj.transform.localScale = new Vector3(1, 1, 1);

		ShopTabComp Comp = Obj.GetComponent<ShopTabComp>();
		UIGroup.TabCompList.Add(Comp);
		foreach (ItemShopComp GroupComp in Comp.List)
		{
			if (GroupComp != null)
            {
                // Here both buttons fire on click, while slots wired in Start fire the main button
                // on release.
                UIHelper.RegisterUIButtonHandler(GroupComp.Button, this.gameObject, new UiButtonHandlerWithSender(OnSelectSlot), UIButtonMessage.Trigger.OnClick);
                UIHelper.RegisterUIButtonHandler(GroupComp.InfoButton, this.gameObject, new UiButtonHandlerWithSender(OnSelectSlot), UIButtonMessage.Trigger.OnClick);

                GroupComp.InitGroupData();
				GroupComp.gameObject.SetActive(false);
				
				UIGroup.EventList.Add(GroupComp);
			}
		}
	}

	/// <summary>
	/// Resets and hides every slot in the pool without removing any, so SetItemList can refill it
	/// from index 0.
	/// </summary>
	public void AllItemListCompHide()
	{
		foreach (ItemShopComp Comp in UIGroup.EventList)
		{
			Comp.InitGroupData();
			Comp.gameObject.SetActive(false);
		}
	}

    /// <summary>
    /// During a drag the drag collider is enlarged to cover the screen in scaled units, and every
    /// slot button's collider is disabled so slot buttons get no touch while scrolling.
    /// </summary>
    void OnItemListDragStart()
    {
        // Example: on a 1920x1080 screen the ratio is 1280/1080, about 1.185, giving a collider of
        // about 2275.6 by 1280.
        float screenRatio = 1280f / Screen.height;
        UIGroup.Collider.size = new Vector3(Screen.width * screenRatio, Screen.height * screenRatio, 1);
        UIGroup.Collider.center = Vector3.zero;

        foreach (ItemShopComp OneItemShop in UIGroup.EventList)
        {
            OneItemShop.Button.GetComponent<BoxCollider>().enabled = false;
        }

        // The button that took the initial press is returned to its Normal state so it does not
        // stay drawn as pressed.
        UIButton SelectedObject = UICamera.currentTouch.pressed.GetComponent<UIButton>();
        if (SelectedObject != null)
            SelectedObject.SetState(UIButtonColor.State.Normal, true);
    }

    /// <summary>
    /// Runs when centring finishes and at the end of SetItemList. It restores the slot button
    /// colliders and the drag collider's saved size and centre, then marks the centred page's
    /// indicator with box_item_06 and the others with box_item_05.
    /// </summary>
    void OnItemListDragFinish()
    {
        BoxCollider DragView = UIGroup.DragView.GetComponent<BoxCollider>();
        DragView.enabled = false;

        foreach (ItemShopComp OneItemShop in UIGroup.EventList)
        {
            OneItemShop.Button.GetComponent<BoxCollider>().enabled = true;
        }

        DragView.enabled = true;
		UIGroup.Collider.size = UIGroup.ColliderOrgSize;
		UIGroup.Collider.center = UIGroup.ColliderOrgCenter;
		
		// Without a centring helper, only the first indicator is highlighted, and only if one
		// exists.
		if (UIGroup.ScrollView.centerOnChild == null)
		{
			if (UIGroup.SpotList.Count == 0)
				return;

			UIGroup.SpotList[0].enabled = false;
			UIGroup.SpotList[0].spriteName = "box_item_06";
			UIGroup.SpotList[0].enabled = true;

			return;
		}
		
		if (UIGroup.SpotList.Count == 0)
			return;
		
		bool IsActiveTarget = false;
		// Indicator i is paired with TabCompList[i] for each active page, so SpotList needs at
		// least as many entries as there are active pages.
		for (int ListCount = 0; ListCount < TablListActiveCount(); ListCount++)
        {
            UIGroup.SpotList[ListCount].enabled = false;
            if (UIGroup.ScrollView.centerOnChild.centeredObject == UIGroup.TabCompList[ListCount].gameObject)
            {
                UIGroup.SpotList[ListCount].spriteName = "box_item_06";
                IsActiveTarget = true;
            }
            else UIGroup.SpotList[ListCount].spriteName = "box_item_05";

            UIGroup.SpotList[ListCount].enabled = true;
        }

		// If no page in that range is centred, the view centres on the page at the last
		// indicator's index and that indicator is highlighted.
		if (!IsActiveTarget)
		{
			UIGroup.ScrollView.centerOnChild.CenterOn(UIGroup.TabCompList[UIGroup.SpotList.Count - 1].gameObject.transform, false);
			UIGroup.SpotList[UIGroup.SpotList.Count - 1].enabled = false;
			UIGroup.SpotList[UIGroup.SpotList.Count - 1].spriteName = "box_item_06";
			UIGroup.SpotList[UIGroup.SpotList.Count - 1].enabled = true;
		}
		
		Debug.Log(UIGroup.ScrollView.centerOnChild);
    }

    /// <summary>
    /// Handles presses on a slot's main or info button. A slot whose BuySucc object is active is
    /// ignored unless its item is OBJ or IMOTI; otherwise SelectItemEvent is raised with the slot's
    /// item id.
    /// </summary>
    void OnSelectSlot(GameObject Object)
    {
        // The pressed button sits two levels below its ItemShopComp; a sender with no ItemShopComp
        // there is ignored.
        ItemShopComp ShopComp = Object.transform.parent.parent.GetComponent<ItemShopComp>();
        if (ShopComp == null) return;

		ItemDataTableDesc Desc = Singleton<GameManager>.Instance.ItemDataManager.GetItemDataDesc (ShopComp.SlotNumber);
		if (ShopComp.BuySucc.activeSelf && !Desc.Type.Equals(SharedData.ITEM_TYPE.OBJ)
            && !Desc.Type.Equals(SharedData.ITEM_TYPE.IMOTI))
			return;

        if (SelectItemEvent != null) 
            SelectItemEvent(ShopComp.SlotNumber);
    }
}
