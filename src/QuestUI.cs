/*
 * Drives a scrollable quest list built with NGUI. SetQuestEventList fills pooled ItemShopComp
 * slots from quest data, growing the pool one tab prefab at a time, and RefreshQuestData rewrites
 * a single slot in place. Each slot's state is judged against counters in the shared player data,
 * and those counters are clamped here when a target is reached. Spot sprites, one per visible tab,
 * mark which tab the scroll view has centered and are rebuilt when the list is shown. Drag
 * callbacks widen a capture collider and switch slot buttons off during a drag, then restore them
 * on finish. Toggle, home and slot presses are re-raised as this class's events.
 */
using UnityEngine;
using System.Collections.Generic;

public class QuestUI : MonoBehaviour
{
    public delegate void OnIntEvent(int QuestID);
    public delegate void OnStringEvent(string Value);
    public delegate void OnVoidEvent();
    public event OnVoidEvent OnReturnListEvent;
    public event OnVoidEvent OnReturnHomeEvent;
    public event OnVoidEvent OnAchievementGroupShowEvent;
    /// <summary>
    /// Passes the pressed slot's SlotNumber, which holds the quest id written by SetQuestEventList
    /// or RefreshQuestData.
    /// </summary>
    public event OnIntEvent OnSelectButtonEvent;


    public ShopUI_Toggle UIToggleGroup;
    public QuestEventListGroup UIGroup;

    private void Start()
    {
        UIGroup.ScrollView.onDragStarted += OnQuestEventListDragStart;
        UIGroup.Center.onFinished += OnQuestEventListDragFinish;

        // The original size and center are kept because OnQuestEventListDragStart enlarges the
        // collider and OnQuestEventListDragFinish puts these saved values back.
        UIGroup.ColliderOrgSize = UIGroup.Collider.size;
        UIGroup.ColliderOrgCenter = UIGroup.Collider.center;

        foreach (var Item in UIGroup.EventList)
        {
            // Slots present at start answer Button on release and InfoButton on click, while slots
            // added later by AddEventData answer both on click.
            UIHelper.RegisterUIButtonHandler(Item.Button, gameObject, OnSelectSlot, UIButtonMessage.Trigger.OnRelease);
            UIHelper.RegisterUIButtonHandler(Item.InfoButton, gameObject, OnSelectSlot, UIButtonMessage.Trigger.OnClick);
        }

        UIHelper.RegisterUIButtonHandler(UIGroup.ReturnListBtn, gameObject, OnReturnListTab, UIButtonMessage.Trigger.OnRelease);

        UIToggleGroup.OnSelectToggleEvent += OnSelectToggle;
        UIToggleGroup.OnHomeEvent += OnHomGroupEvent;



        // When JapanValue is set, the title and the three toggle labels get fixed Japanese text;
        // otherwise they keep what the scene gives them.
        if (Singleton<GameManager>.Instance.JapanValue)
        {
            UIHelper.SetLabelText(UIGroup.TitleLabel,"クエスト");

            UIHelper.SetLabelText(UIToggleGroup.UIGroup.Toggle_1Label,"デスノート");
            UIHelper.SetLabelText(UIToggleGroup.UIGroup.Toggle_2Label,"クエスト");
            UIHelper.SetLabelText(UIToggleGroup.UIGroup.Toggle_3Label, "業績");
        }
    }

    /// <summary>
    /// Counts tabs whose own active flag is set, ignoring parents. CreateSpotList and
    /// OnQuestEventListDragFinish both use this count so spots and tabs pair up by index.
    /// </summary>
    private int TablListActiveCount()
    {
        int Count = 0;

        foreach (var Item in UIGroup.TabCompList)
        {
            if (Item.gameObject.activeSelf == false)
                continue;

            ++Count;
        }
        return Count;
    }

    /// <summary>
    /// Instantiates one spot sprite per active tab under SpotListGrid, and creates nothing when no
    /// tab is active. A failed instantiation ends the loop early, leaving fewer spots and skipping
    /// the grid reposition.
    /// </summary>
    private void CreateSpotList()
    {
        int SetCount = TablListActiveCount();

        if (SetCount == 0)
            return;

        for (int i = 0; i < SetCount; ++i)
        {
            var OrgObj = Resources.Load("PrefabData/[UI_GROUP]/[UI_COMP]/[SPORT]");

            GameObject CreateObj = Instantiate(OrgObj) as GameObject;

            if (CreateObj == null)
                return;

            UISprite Spot = CreateObj.GetComponent<UISprite>();

            CreateObj.transform.parent = UIGroup.SpotListGrid.transform;
            CreateObj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);

            UIGroup.SpotList.Add(Spot);
        }

        UIGroup.SpotListGrid.Reposition();
    }


    private void OnHomGroupEvent()
    {
        if (OnReturnHomeEvent != null)
            OnReturnHomeEvent();
    }


    private void OnReturnListTab(GameObject Obj)
    {
    }

    /// <summary>
    /// Ignored while this panel is inactive. TOGGLE_1 raises OnReturnListEvent and TOGGLE_3 raises
    /// OnAchievementGroupShowEvent; any other name does nothing.
    /// </summary>
    private void OnSelectToggle(string Name)
    {
        if (gameObject.activeSelf == false)
            return;

        if (Name.Equals("TOGGLE_1"))
        {
           
            if (OnReturnListEvent != null)
                OnReturnListEvent();
        }
        if (Name.Equals("TOGGLE_3"))
        {

            if (OnAchievementGroupShowEvent != null)
                OnAchievementGroupShowEvent();
        }
    }


    /// <summary>
    /// Rebuilds the list. Every slot gets InitGroupData and is hidden, old spots are destroyed, and
    /// the drag view's collider stays off until the rebuild ends. Quests with no description or of
    /// type ADDREWARDCOUNT are skipped, so Count, the next slot to fill, can lag behind i.
    /// </summary>
    public void SetQuestEventList(List<ClientQuestData> QuestList)
    {
        AllItemListCompHide();

        foreach (var Spot in UIGroup.SpotList)
        {
            // Detaching before Destroy takes the spot out of its grid at once, since Destroy only
            // removes the object at the end of the frame.
            Spot.transform.parent = null;
            Destroy(Spot.gameObject);
        }

        UIGroup.SpotList.Clear();

        BoxCollider QuestColl = UIGroup.DragView.GetComponent<BoxCollider>();
        QuestColl.enabled = false;

        int Count = 0;
        for (int i = 0; i < QuestList.Count; ++i)
        {
            QuestDataDesc Desc = Singleton<GameManager>.Instance.QuestTableManager.GetQuestDesc(QuestList[i].QuestData);
            if (Desc == null)
                continue;

            if (Desc.Type.Equals("ADDREWARDCOUNT"))
                continue;
            
            // When Count reaches the pool size, AddEventData appends a whole tab's worth of new
            // slots before this quest is written into EventList[Count].
            if(Count >= UIGroup.EventList.Count)
                AddEventData();

            int PlayerDataCount = 0;
            bool Clear = false;
            // Each type compares the target with its counter in the shared player data. Reaching
            // the target marks the quest cleared and clamps the stored counter down to it. For
            // example, with Value 10 and QuestLiveCount 13, the counter becomes 10, so the bar
            // shows 1.0 and the label 10/10. Below target, such as 4 of 10, the counter is left
            // alone and the bar shows 0.4.
            if (Desc.Type.Equals("LIVECOUNT"))
            {
                if (Desc.Value <= Singleton<GameManager>.Instance.PlayerData.QuestLiveCount)
                {
                    Clear = true;
                    Singleton<GameManager>.Instance.PlayerData.QuestLiveCount = Desc.Value;
                }

                PlayerDataCount = Singleton<GameManager>.Instance.PlayerData.QuestLiveCount;
            }
            if (Desc.Type.Equals("DEADCOUNT"))
            {
                if (Desc.Value <= Singleton<GameManager>.Instance.PlayerData.QuestDeadCount)
                {
                    Clear = true;
                    Singleton<GameManager>.Instance.PlayerData.QuestDeadCount = Desc.Value;
                }

                PlayerDataCount = Singleton<GameManager>.Instance.PlayerData.QuestDeadCount;
            }
            if (Desc.Type.Equals("STARCOUNT"))
            {
                if (Desc.Value <= Singleton<GameManager>.Instance.PlayerData.QuestStarCount)
                {
                    Clear = true;
                    Singleton<GameManager>.Instance.PlayerData.QuestStarCount = Desc.Value;
                }

                PlayerDataCount = Singleton<GameManager>.Instance.PlayerData.QuestStarCount;
            }
            if (Desc.Type.Equals("EVENTCOUNT"))
            {
                if (Desc.Value <= Singleton<GameManager>.Instance.PlayerData.QuestEventCount)
                {
                    Clear = true;
                    Singleton<GameManager>.Instance.PlayerData.QuestEventCount = Desc.Value;
                }

                PlayerDataCount = Singleton<GameManager>.Instance.PlayerData.QuestEventCount;
            }
            if (Desc.Type.Equals("ADDREWARDCOUNT"))
            {
                if (Desc.Value <= Singleton<GameManager>.Instance.PlayerData.QuestRewardCount)
                {
                    Clear = true;
                    Singleton<GameManager>.Instance.PlayerData.QuestRewardCount = Desc.Value;
                }

                PlayerDataCount = Singleton<GameManager>.Instance.PlayerData.QuestRewardCount;
            }


            // Cleared slots get an enabled button drawn with button_09; the others are disabled
            // and drawn with button_07. OnQuestEventListDragFinish checks for button_07 to keep
            // those buttons' colliders off.
            if (Clear)
            {
                UIGroup.EventList[Count].Button.isEnabled = true;
                if (UIGroup.EventList[Count].BtnLabel.gameObject.activeSelf)
                    UIGroup.EventList[Count].BtnLabel.gameObject.SetActive(false);

                if (UIGroup.EventList[Count].CostIConSpr.gameObject.activeSelf == false)
                    UIGroup.EventList[Count].CostIConSpr.gameObject.SetActive(true);


                // The n0 format adds group separators and no decimals, so a cost of 12000 becomes
                // 12,000 under a culture that groups with commas.
                string ConvertString = string.Format("{0:n0}", Desc.Cost);
                UIHelper.SetLabelText(UIGroup.EventList[Count].CostLabel, ConvertString);

              
                UIGroup.EventList[Count].Button.normalSprite = "button_09";
                UIGroup.EventList[Count].Button.pressedSprite = "button_09";
                UIGroup.EventList[Count].Button.hoverSprite = "button_09";
                UIGroup.EventList[Count].Button.disabledSprite = "button_09";
            }
            else
            {
                UIGroup.EventList[Count].Button.isEnabled = false;
                if (UIGroup.EventList[Count].BtnLabel.gameObject.activeSelf)
                    UIGroup.EventList[Count].BtnLabel.gameObject.SetActive(false);

                if (UIGroup.EventList[Count].CostIConSpr.gameObject.activeSelf == false)
                    UIGroup.EventList[Count].CostIConSpr.gameObject.SetActive(true);

                string ConvertString = string.Format("{0:n0}", Desc.Cost);
                UIHelper.SetLabelText(UIGroup.EventList[Count].CostLabel, ConvertString);

                UIGroup.EventList[Count].Button.normalSprite = "button_07";
                UIGroup.EventList[Count].Button.pressedSprite = "button_07";
                UIGroup.EventList[Count].Button.hoverSprite = "button_07";
                UIGroup.EventList[Count].Button.disabledSprite = "button_07";
            }

            // Any %s placeholder in the name is removed rather than filled.
            string ChangeTitle = Desc.Name.Replace("%s", string.Empty);

            UIHelper.SetLabelText(UIGroup.EventList[Count].Title, ChangeTitle);

            UIGroup.EventList[Count].Progress.value = (float)PlayerDataCount / (float)Desc.Value;

            // The quest id stored here is what OnSelectSlot later reports and what
            // RefreshQuestData searches for.
            UIGroup.EventList[Count].SlotNumber = QuestList[i].QuestData;

            UIHelper.SetLabelText(UIGroup.EventList[Count].ProgressLabel, PlayerDataCount + "/" + Desc.Value);

            UIGroup.EventList[Count].gameObject.SetActive(true);
            ++Count;
        }

        // After filling, tabs whose slots are all hidden are deactivated, the grid is laid out
        // again, and the scroll panel is moved back to its start with zero clip offset. The
        // finishing drag handler then runs once to set button colliders and spot highlights for
        // the new content.
        IsTabListActive();
        UIGroup.SelectGrid.Reposition();
        UIGroup.ScrollView.GetPanel().gameObject.transform.localPosition = Vector3.zero;
        UIGroup.ScrollView.GetPanel().clipOffset = Vector2.zero;
        QuestColl.enabled = true;

        OnQuestEventListDragFinish();
    }

    /// <summary>
    /// Updates the one slot holding QuestID to show quest ChangeID, using the same clear test and
    /// counter clamping as SetQuestEventList. It does nothing if no slot holds QuestID or if
    /// ChangeID has no description. Unlike the full rebuild, ADDREWARDCOUNT quests are not skipped
    /// here.
    /// </summary>
    public void RefreshQuestData(int QuestID, int ChangeID)
    {
        ItemShopComp Slot = UIGroup.EventList.Find(Temp => Temp.SlotNumber == QuestID);
        if (Slot == null)
            return;

        QuestDataDesc Desc = Singleton<GameManager>.Instance.QuestTableManager.GetQuestDesc(ChangeID);
        if (Desc == null)
            return;

        int PlayerDataCount = 0;
        bool Clear = false;
        if (Desc.Type.Equals("LIVECOUNT"))
        {
            if (Desc.Value <= Singleton<GameManager>.Instance.PlayerData.QuestLiveCount)
            {
                Clear = true;
                Singleton<GameManager>.Instance.PlayerData.QuestLiveCount = Desc.Value;
            }

            PlayerDataCount = Singleton<GameManager>.Instance.PlayerData.QuestLiveCount;
        }
        if (Desc.Type.Equals("DEADCOUNT"))
        {
            if (Desc.Value <= Singleton<GameManager>.Instance.PlayerData.QuestDeadCount)
            {
                Clear = true;
                Singleton<GameManager>.Instance.PlayerData.QuestDeadCount = Desc.Value;
            }

            PlayerDataCount = Singleton<GameManager>.Instance.PlayerData.QuestDeadCount;
        }
        if (Desc.Type.Equals("STARCOUNT"))
        {
            if (Desc.Value <= Singleton<GameManager>.Instance.PlayerData.QuestStarCount)
            {
                Clear = true;
                Singleton<GameManager>.Instance.PlayerData.QuestStarCount = Desc.Value;
            }

            PlayerDataCount = Singleton<GameManager>.Instance.PlayerData.QuestStarCount;
        }
        if (Desc.Type.Equals("EVENTCOUNT"))
        {
            if (Desc.Value <= Singleton<GameManager>.Instance.PlayerData.QuestEventCount)
            {
                Clear = true;
                Singleton<GameManager>.Instance.PlayerData.QuestEventCount = Desc.Value;
            }

            PlayerDataCount = Singleton<GameManager>.Instance.PlayerData.QuestEventCount;
        }
        if (Desc.Type.Equals("ADDREWARDCOUNT"))
        {
            if (Desc.Value <= Singleton<GameManager>.Instance.PlayerData.QuestRewardCount)
            {
                Clear = true;
                Singleton<GameManager>.Instance.PlayerData.QuestRewardCount = Desc.Value;
            }

            PlayerDataCount = Singleton<GameManager>.Instance.PlayerData.QuestRewardCount;
        }

        // The button object is deactivated while its state and sprites change and activated again
        // afterwards.
        Slot.Button.gameObject.SetActive(false);
        if (Clear)
        {
            Slot.Button.isEnabled = true;
            if (Slot.BtnLabel.gameObject.activeSelf)
                Slot.BtnLabel.gameObject.SetActive(false);

            if (Slot.CostIConSpr.gameObject.activeSelf == false)
                Slot.CostIConSpr.gameObject.SetActive(true);

            string ConvertString = string.Format("{0:n0}", Desc.Cost);
            UIHelper.SetLabelText(Slot.CostLabel, ConvertString);

            Slot.Button.normalSprite = "button_09";
            Slot.Button.pressedSprite = "button_09";
            Slot.Button.hoverSprite = "button_09";
            Slot.Button.disabledSprite = "button_09";
        }
        else
        {
            Slot.Button.isEnabled = false;
            if (Slot.BtnLabel.gameObject.activeSelf)
                Slot.BtnLabel.gameObject.SetActive(false);

            if (Slot.CostIConSpr.gameObject.activeSelf == false)
                Slot.CostIConSpr.gameObject.SetActive(true);

            string ConvertString = string.Format("{0:n0}", Desc.Cost);
            UIHelper.SetLabelText(Slot.CostLabel, ConvertString);

            Slot.Button.normalSprite = "button_07";
            Slot.Button.pressedSprite = "button_07";
            Slot.Button.hoverSprite = "button_07";
            Slot.Button.disabledSprite = "button_07";
        }
        Slot.Button.gameObject.SetActive(true);

        string ChangeTitle = Desc.Name.Replace("%s", string.Empty);

        UIHelper.SetLabelText(Slot.Title, ChangeTitle);

        Slot.Progress.value = (float)PlayerDataCount / (float)Desc.Value;

        UIHelper.SetLabelText(Slot.ProgressLabel, PlayerDataCount + "/" + Desc.Value);

        // Storing ChangeID means later refreshes and selections address this slot by the new quest
        // id.
        Slot.SlotNumber = ChangeID;
    }

    /// <summary>
    /// Instantiates one tab prefab under SelectGrid at unit scale and appends each non-null child
    /// slot to EventList, hidden, with both its buttons wired to OnSelectSlot on click. If
    /// instantiation fails, nothing is added.
    /// </summary>
    private void AddEventData()
    {
        var OrgObj = Resources.Load("PrefabData/[UI_GROUP]/[UI_COMP]/[QUEST_TAB]");

        GameObject CreateObj = Instantiate(OrgObj) as GameObject;

        if (CreateObj == null)
            return;

        CreateObj.transform.parent = UIGroup.SelectGrid.transform;
        CreateObj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        ShopTabComp TabList = CreateObj.GetComponent<ShopTabComp>();
        UIGroup.TabCompList.Add(TabList);
        
        foreach (var Child in TabList.List)
        {
            if (Child != null)
            {
                UIHelper.RegisterUIButtonHandler(Child.Button, this.gameObject, OnSelectSlot, UIButtonMessage.Trigger.OnClick);
                UIHelper.RegisterUIButtonHandler(Child.InfoButton, this.gameObject, OnSelectSlot, UIButtonMessage.Trigger.OnClick);

                Child.gameObject.SetActive(false);

                UIGroup.EventList.Add(Child);
            }
        }
    }

    /// <summary>
    /// Returns true when no item is active, and also for an empty list.
    /// </summary>
    private bool IsShopAllItemHide(List<ItemShopComp> List)
    {
        foreach (var Child in List)
        {
            if (Child.gameObject.activeSelf)
                return false;
        }
        return true;
    }

    /// <summary>
    /// Shows each tab that has at least one active slot and hides the rest.
    /// </summary>
    private void IsTabListActive()
    {
        foreach (var Child in UIGroup.TabCompList)
        {
            if (IsShopAllItemHide(Child.List))
                Child.gameObject.SetActive(false);
            else
                Child.gameObject.SetActive(true);
        }
    }


    /// <summary>
    /// Calls InitGroupData on each slot and hides it. Tabs keep their state until IsTabListActive
    /// runs.
    /// </summary>
    public void AllItemListCompHide()
    {
        foreach (var Child in UIGroup.EventList)
        {
            Child.InitGroupData();

            Child.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Opening the panel replaces any old TweenScale with a new one that grows from zero to full
    /// size in 0.3 seconds, then builds the spots. Closing destroys all spots. The toggle group and
    /// this object both follow show.
    /// </summary>
    public void QuestEventListShow(bool show = false)
    {
        UIToggleGroup.gameObject.SetActive(show);

        if (show)
        {
            TweenScale scale = gameObject.GetComponent<TweenScale>();

            if (scale != null)
            {
                Destroy(scale);
            }
            scale = gameObject.AddComponent<TweenScale>();
            scale.from = Vector3.zero;
            scale.to = Vector3.one;
            scale.duration = 0.3f;
            scale.ignoreTimeScale = false;

            CreateSpotList();

            UIGroup.SpotListGrid.Reposition();
        }
        else
        {
            foreach (var Item in UIGroup.SpotList)
            {
                Item.transform.parent = null;
                Destroy(Item.gameObject);
            }
            UIGroup.SpotList.Clear();
        }

        gameObject.SetActive(show);
    }



    private void OnQuestEventListDragStart()
    {
        // Widens the drag collider to the whole screen in UI units scaled to a 1280-unit height.
        // On a 1920x1080 screen the ratio is about 1.185, giving about 2276 by 1280. Slot button
        // colliders are turned off for the drag, and the pressed button is reset to its normal
        // look.
        float fRatio = 1280f / Screen.height;
        UIGroup.Collider.size = new Vector3(Screen.width * fRatio, Screen.height * fRatio, 1f);
        UIGroup.Collider.center = new Vector3(0, 0, 0);


        foreach (var Item in UIGroup.EventList)
        {
            Item.Button.GetComponent<BoxCollider>().enabled = false;
        }

        UIButton Btn = UICamera.currentTouch.pressed.GetComponent<UIButton>();

        if (Btn != null)
        {
            Btn.SetState(UIButtonColor.State.Normal, true);
        }

    }


    private void OnQuestEventListDragFinish()
    {
        // Only buttons not drawn with button_07 get their colliders back, so uncleared slots stay
        // unclickable. The drag view collider is off while this happens. Afterwards the capture
        // collider returns to the size and center saved in Start.
        BoxCollider QuestColl = UIGroup.DragView.GetComponent<BoxCollider>();
        QuestColl.enabled = false;
        foreach (var Item in UIGroup.EventList)
        {
            if(Item.Button.normalSprite.Equals("button_07") == false)
                Item.Button.GetComponent<BoxCollider>().enabled = true;
        }
        QuestColl.enabled = true;


        UIGroup.Collider.size = UIGroup.ColliderOrgSize;
        UIGroup.Collider.center = UIGroup.ColliderOrgCenter;

        // Without a centering component, only the first spot is highlighted.
        if (UIGroup.ScrollView.centerOnChild == null)
        {
            if (UIGroup.SpotList.Count != 0)
            {
                UIGroup.SpotList[0].enabled = false;
                UIGroup.SpotList[0].spriteName = "box_item_06";
                UIGroup.SpotList[0].enabled = true;
            }
            return;
        }

        if (UIGroup.SpotList.Count == 0)
        {
            return;
        }


        // Spot i is paired with TabCompList[i] over the active tab count, so active tabs must come
        // first and SpotList must hold that many entries. The centered tab's spot gets box_item_06
        // and the rest get box_item_05.
        bool bSelect = false;
        for (int i = 0; TablListActiveCount() > i; ++i)
        {
            UIGroup.SpotList[i].enabled = false;
            if (UIGroup.ScrollView.centerOnChild.centeredObject == UIGroup.TabCompList[i].gameObject)
            {
                UIGroup.SpotList[i].spriteName = "box_item_06";
                bSelect = true;
            }
            else
                UIGroup.SpotList[i].spriteName = "box_item_05";

            UIGroup.SpotList[i].enabled = true;
        }

        // If no active tab is centered, the view snaps at once to the tab matching the last spot,
        // and that spot is highlighted.
        if (bSelect == false)
        {
            UIGroup.ScrollView.centerOnChild.CenterOn(UIGroup.TabCompList[UIGroup.SpotList.Count - 1].gameObject.transform, false);
            UIGroup.SpotList[UIGroup.SpotList.Count - 1].enabled = false;
            UIGroup.SpotList[UIGroup.SpotList.Count - 1].spriteName = "box_item_06";
            UIGroup.SpotList[UIGroup.SpotList.Count - 1].enabled = true;
        }

        Debug.Log(UIGroup.ScrollView.centerOnChild);
    }

    /// <summary>
    /// Slot buttons sit two levels below their ItemShopComp, so the grandparent is looked up.
    /// Presses on a slot whose BuySucc object is shown are ignored; otherwise the slot's quest id
    /// goes to OnSelectButtonEvent.
    /// </summary>
    private void OnSelectSlot(GameObject Object)
    {
        ItemShopComp Comp = Object.transform.parent.parent.GetComponent<ItemShopComp>();

        if (Comp == null)
            return;

        if (Comp.BuySucc.activeSelf)
            return;


        if (OnSelectButtonEvent != null)
            OnSelectButtonEvent(Comp.SlotNumber);
    }

    /// <summary>
    /// Inspector-held references for the list. SpotList is rebuilt by CreateSpotList, while
    /// TabCompList and EventList grow as AddEventData adds tabs and are never shrunk here.
    /// </summary>
    [System.Serializable]
    public class QuestEventListGroup : SharedData.DragViewData
    {
        public UIGrid SelectGrid;
        public UILabel TitleLabel;
        public UIButton ReturnListBtn;
        public UILabel ReturnListLabel;

        public UIGrid SpotListGrid;
        public List<UISprite> SpotList = new List<UISprite>();

        public List<ShopTabComp> TabCompList;
        public List<ItemShopComp> EventList = new List<ItemShopComp>();
    }
}
