/*
 * Builds a scrollable list of themes for one time of day (morning, afternoon or night). Each slot
 * shows how many of that theme's events appear in the player's dead list. SetDeadEventList fills
 * the slots and grows the pool by instantiating tab prefabs as needed. Start wires the slot
 * buttons, the return button and the toggle group. Toggle, slot, return and home presses only
 * raise events, and nothing here rebuilds the list on a toggle. Drag start and finish swap a
 * full-screen collider size in and out and stop slot buttons from taking touches while the list is
 * dragged.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class DeadGroupUI : MonoBehaviour {

	/// <summary>
	/// Serialized so the inspector can assign the grid, labels, return button, tabs and slots;
	/// ScrollView, Center, Collider, DragView and the saved collider size and center are inherited
	/// from SharedData.DragViewData.
	/// </summary>
	[Serializable]
	public class DeadEventListGroup : SharedData.DragViewData
	{
		public UIGrid SelectGrid;
		public UILabel TitleLabel;
		public UIButton ReturnListBtn;
		public UILabel ReturnListLabel;
		/// <summary>
		/// Each tab prefab added at runtime is appended here, and IsTabListActive hides any tab
		/// whose slots are all hidden.
		/// </summary>
		public List<ShopTabComp> TabCompList;
		/// <summary>
		/// Flat pool of slots across all tabs: slot i shows theme i of the current time list, and
		/// slots past the last theme stay hidden.
		/// </summary>
		public List<ItemShopComp> EventList = new List<ItemShopComp>();
	}

	public DeadEventListGroup UIGroup;
	public ShopUI_Toggle UIToggleGroup;

	/// <summary>
	/// Time type currently on screen; OnSelectToggle compares against it so pressing the toggle for
	/// the shown time raises nothing.
	/// </summary>
	public string CurTimeType;
	
	void Start () 
	{
		//이벤트 리스트를 돌려 볼 스크롤뷰 드래그 이벤트 설정
		UIGroup.ScrollView.onDragStarted += OnDeadEventListDragStart;
		// Drag finish is tied to the centering component finishing rather than to the scroll
		// view's drag end, so slot colliders come back only after the list has settled.
		UIGroup.Center.onFinished += OnDeadEventListDragFinish;
		// The original collider size and center are saved here so OnDeadEventListDragFinish can
		// restore them after a drag enlarges the collider.
		UIGroup.ColliderOrgSize = UIGroup.Collider.size;
		UIGroup.ColliderOrgCenter = UIGroup.Collider.center;
        foreach (var data in UIGroup.EventList)
        {
            // Slots placed in the scene respond on release of the main button and on click of the
            // info button, and both go to OnSelectSlot.
            UIHelper.RegisterUIButtonHandler(data.Button, gameObject, OnSelectSlot, UIButtonMessage.Trigger.OnRelease);
			UIHelper.RegisterUIButtonHandler(data.InfoButton, gameObject, OnSelectSlot, UIButtonMessage.Trigger.OnClick);
        }
        UIHelper.RegisterUIButtonHandler(UIGroup.ReturnListBtn, gameObject, OnReturnListTab, UIButtonMessage.Trigger.OnRelease);
		
		//상점 탭이 이동하기 위한 버튼 데이터 설정 
		UIToggleGroup.OnSelectToggleEvent += OnSelectToggle;
		UIToggleGroup.OnHomeEvent += OnHomGroupEvent;

		// Only the Japanese case overrides the label; otherwise the text set on the prefab stays.
		if(Singleton<GameManager>.Instance.JapanValue)
		{
			UIHelper.SetLabelText(UIGroup.ReturnListLabel, "リストヘ");
		}
	}

	
	public event OnVoidEvent OnMorningDeadListEvent;
	public event OnVoidEvent OnAfterNoonDeadListEvent;
	public event OnVoidEvent OnNightDeadListEvent;
	public event OnVoidEvent OnReturnListEvent;
	public event OnVoidEvent OnReturnHomeEvent;
	public event OnStringEvent OnSelectButtonEvent;

    private void OnHomGroupEvent()
    {
        if (OnReturnHomeEvent != null)
        {
            OnReturnHomeEvent();
        }
    }

    private void OnReturnListTab(GameObject Obj)
    {
        if (OnReturnListEvent != null)
        {
            OnReturnListEvent();
        }
    }

    private void SetGroupUIGroup()
    {
        // Runs on every SetDeadEventList, so the three toggle labels always match the current
        // JapanValue setting.
        UIToggleGroup.Toggel_1Label(Singleton<GameManager>.Instance.JapanValue? "朝" : "아침", "Button_morning");
        UIToggleGroup.Toggel_2Label(Singleton<GameManager>.Instance.JapanValue ? "昼" : "점심", "Button_lunch");
        UIToggleGroup.Toggel_3Label(Singleton<GameManager>.Instance.JapanValue ? "夜" : "저녁", "Button_evening");
    }

    private void OnSelectToggle(string Name)
    {
        // A press while this object is inactive raises nothing.
        if (!gameObject.activeSelf)
            return;
        // TOGGLE_1, TOGGLE_2 and TOGGLE_3 map to the morning, afternoon and night requests; any
        // other name is ignored.
        if (Name.Equals("TOGGLE_2"))
        {
            if (CurTimeType.Equals("AFTERNOON"))
                return;
            if (OnAfterNoonDeadListEvent != null)
            {
                OnAfterNoonDeadListEvent();
            }
        }
        else if (Name.Equals("TOGGLE_3"))
        {
            if (CurTimeType.Equals("NIGHT"))
                return;
            if (OnNightDeadListEvent != null)
            {
                OnNightDeadListEvent();
            }
        }
        else if (Name.Equals("TOGGLE_1"))
        {
            if (CurTimeType.Equals("MORNING"))
                return;
            if (OnMorningDeadListEvent != null)
            {
                OnMorningDeadListEvent();
            }
        }
    }



    /// <summary>
    /// Grows the slot pool by one whole tab. Every non-null slot in the new tab is wired to
    /// OnSelectSlot, hidden and appended to EventList, so one call can add several slots.
    /// </summary>
    private void AddEventData()
    {
        UnityEngine.Object go = Resources.Load("PrefabData/[UI_GROUP]/[UI_COMP]/[DIARY_TAB]");
        GameObject Event = Instantiate(go) as GameObject;

        if (Event == null)
        {
            return;
        }
        Event.transform.parent = UIGroup.SelectGrid.transform;
        // Reparenting keeps world scale, so the local scale is reset to one to keep the tab at
        // prefab size under the grid.
        Event.transform.localScale = new Vector3(1f, 1f, 1f);

        ShopTabComp tabTemp = Event.GetComponent<ShopTabComp>();
        UIGroup.TabCompList.Add(tabTemp);

        foreach(var data in tabTemp.List)
        {
            if (data != null)
            {
                UIHelper.RegisterUIButtonHandler(data.Button, gameObject, OnSelectSlot, UIButtonMessage.Trigger.OnClick);
                UIHelper.RegisterUIButtonHandler(data.InfoButton, gameObject, OnSelectSlot, UIButtonMessage.Trigger.OnClick);   
                data.gameObject.SetActive(false);
                UIGroup.EventList.Add(data);
            }
        }
    }
    
    /// <summary>
    /// Rebuilds the list for a time type. Example: themes BUS and SUB, where BUS has 8 events and 3
    /// dead-list entries have theme BUS, give slot 0 the BUS title, progress 0.375 and the label
    /// 3/8, and slot 1 the SUB counts.
    /// </summary>
    public void SetDeadEventList(string TimeType)
	{
		CurTimeType = TimeType;

		SetGroupUIGroup();
		// Each slot is reset and hidden first, so slots left over from a longer previous list do
		// not linger.
		AllItemListCompHide();
        BoxCollider collider = UIGroup.DragView.GetComponent<BoxCollider>();
        // The drag collider stays off while the slots are rebuilt and is turned back on near the
        // end.
        collider.enabled = false;

        List<string> _ThemaList = Singleton<GameManager>.Instance.PackageTableManager.GetTimePackageList(TimeType);

        // With no theme list, every slot stays hidden and the title, layout and scroll position
        // are left unchanged.
        if (_ThemaList == null)
        {
            return;
        }

        for (int iCnt = 0; iCnt < _ThemaList.Count; iCnt++)
        {
            List<int> _EventList = Singleton<GameManager>.Instance.EventTableManager.GetThemaKindList(_ThemaList[iCnt]);

            if (_EventList == null)
            {
                // A theme with no event list is skipped and its slot stays hidden; slot index
                // still follows theme index.
                continue;
            }
			//No more
            if (iCnt >= UIGroup.EventList.Count)
            {
				AddEventData();
            }

			int iListCnt = _EventList.Count;
			int iDeadCnt = 0;

			// Counts dead-list entries whose event belongs to this theme. A repeated id counts
			// each time, and an id with no description is ignored.
			for (int jCnt = 0; jCnt < Singleton<GameManager>.Instance.PlayerData.UserDeadList.Count; jCnt++)
			{
				EventDataDesc _EventDesc = Singleton<GameManager>.Instance.EventTableManager.GetEventDataDesc(Singleton<GameManager>.Instance.PlayerData.UserDeadList[jCnt]);

				if (_EventDesc == null)
				{
					continue;
				}

				if (_EventDesc.Thema.Equals(_ThemaList[iCnt]))
				{
					iDeadCnt++;
				}
			}

			UIHelper.SetLabelText(UIGroup.EventList[iCnt].Title, GetEventTypeName(_ThemaList[iCnt]));
			if(Singleton<GameManager>.Instance.JapanValue)
				UIHelper.SetLabelText(UIGroup.EventList[iCnt].BtnLabel, "詳細表示");
			// The fraction of this theme's events found in the dead list, for example 3 of 8 gives
			// 0.375.
			UIGroup.EventList[iCnt].Progress.value = ((float)iDeadCnt) / ((float)iListCnt);
            // The theme key is stored on the slot so OnSelectSlot can pass it on.
            UIGroup.EventList[iCnt].Value = _ThemaList[iCnt];

			UIHelper.SetLabelText(UIGroup.EventList[iCnt].ProgressLabel, iDeadCnt + "/" + iListCnt);

            UIGroup.EventList[iCnt].gameObject.SetActive(true);
        }

        // Runs after the slots are shown, so tabs with no active slot are hidden.
        IsTabListActive();

        UIGroup.SelectGrid.Reposition();

        UIHelper.SetLabelText(UIGroup.TitleLabel, GetTimeTypeName(TimeType));

        // Moving the panel back to the origin and zeroing its clip offset scrolls the list to its
        // start on each rebuild.
        UIGroup.ScrollView.GetPanel().gameObject.transform.localPosition = Vector3.zero;
        UIGroup.ScrollView.GetPanel().clipOffset = Vector2.zero;

        collider.enabled = true;
        // Calling the drag-finish handler turns the slot button colliders back on and restores the
        // collider's saved size and center.
        OnDeadEventListDragFinish();
	}

    /// <summary>
    /// Returns an empty string for any time type other than the three known keys.
    /// </summary>
    private string GetTimeTypeName(string TimeType)
    {
        string _ReTemp = string.Empty;

        if (TimeType.Equals("MORNING"))
        {
			_ReTemp = Singleton<GameManager>.Instance.JapanValue? "朝" : "아침";
        }

        if (TimeType.Equals("AFTERNOON"))
        {
			_ReTemp = Singleton<GameManager>.Instance.JapanValue? "昼" : "점심";
        }

        if (TimeType.Equals("NIGHT"))
        {
			_ReTemp = Singleton<GameManager>.Instance.JapanValue? "夜" : "저녁";
        }

        return _ReTemp;
    }

    /// <summary>
    /// Maps a theme key to its display title in Japanese or Korean; the keys are distinct, so at
    /// most one branch sets the result, and an unknown key gives an empty string.
    /// </summary>
    private string GetEventTypeName(string EventType)
    {
        string _ReTemp = string.Empty;

        if (EventType.Equals("BUS"))
        {
            _ReTemp = Singleton<GameManager>.Instance.JapanValue ? "バス" : "버스";
        }

        if (EventType.Equals("SUB"))
        {
            _ReTemp = Singleton<GameManager>.Instance.JapanValue ? "地下鉄" : "지하철";
        }

        if (EventType.Equals("CAR"))
        {
            _ReTemp = Singleton<GameManager>.Instance.JapanValue ? "自動車" : "자동차";
        }

        if (EventType.Equals("TRAVEL"))
        {
            _ReTemp = Singleton<GameManager>.Instance.JapanValue ? "旅行" : "여행";
        }

        if (EventType.Equals("WORK"))
        {
            _ReTemp = Singleton<GameManager>.Instance.JapanValue ? "働く" : "일하기";
        }

        if (EventType.Equals("HOOKY"))
        {
            _ReTemp = Singleton<GameManager>.Instance.JapanValue ? "ごろごろする" : "딴짓하기";
        }

        if (EventType.Equals("SLEEP"))
        {
            _ReTemp = Singleton<GameManager>.Instance.JapanValue ? "寝る" : "잠자기";
        }

        if(EventType.Equals("OFF"))
        {
			_ReTemp = Singleton<GameManager>.Instance.JapanValue ? "ETC" : "기타";
        }

        if (EventType.Equals("SHOOL"))
        {
            _ReTemp = Singleton<GameManager>.Instance.JapanValue ? "レッスン" : "학원";
        }

        if (EventType.Equals("FITNESS"))
        {
            _ReTemp = Singleton<GameManager>.Instance.JapanValue ? "ジム" : "헬스장";
        }

        if (EventType.Equals("CGV"))
        {
            _ReTemp = Singleton<GameManager>.Instance.JapanValue ? "映画館" : "영화관";
        }

        if (EventType.Equals("DINNER"))
        {
            _ReTemp = Singleton<GameManager>.Instance.JapanValue ? "飲み会" : "회식";
        }

        if (EventType.Equals("SITE"))
        {
            _ReTemp = Singleton<GameManager>.Instance.JapanValue ? "工事現場" : "공사장";
        }

        return _ReTemp;
    }

	/// <summary>
	/// Returns true when no slot in the list is active, and also for an empty list.
	/// </summary>
	private bool IsShopAllItemHide(List<ItemShopComp> List)
    {
        foreach (var data in List)
        {
            if (data.gameObject.activeSelf)
            {
                return false;
            }
        }
        return true;
    }

    private void IsTabListActive()
    {
        foreach (var data in UIGroup.TabCompList)
        {
			if (IsShopAllItemHide(data.List))
            {
                data.gameObject.SetActive(false);
            }
            else
            {
                data.gameObject.SetActive(true);
            }
        }
    }

    public void AllItemListCompHide()
	{
		foreach(var data in UIGroup.EventList)
        {
            // InitGroupData runs on each slot before it is hidden, so the next fill starts from
            // the slot's reset state.
            data.InitGroupData();
			data.gameObject.SetActive(false);
        }
	}

	/// <summary>
	/// Shows the group with a scale pop from zero to full size over 0.3 seconds, or hides it, and
	/// the toggle group takes the same visibility. Any existing TweenScale is destroyed first so
	/// two tweens do not drive the scale at once. Setting ignoreTimeScale to false makes the tween
	/// follow Time.timeScale.
	/// </summary>
	public void DeadEventListShow(bool show = false)
	{
		UIToggleGroup.gameObject.SetActive(show);
		
		if(show)
		{
			TweenScale anim = this.gameObject.GetComponent<TweenScale>();
			if(anim != null)
				Destroy(anim);
			
			anim = this.gameObject.AddComponent<TweenScale>();
			anim.from = Vector3.zero;
			anim.to = Vector3.one;
			anim.duration = 0.3f;
			anim.ignoreTimeScale = false;
		}

		gameObject.SetActive(show);
	}


	/// <summary>
	/// During a drag the shared collider is enlarged to cover the whole screen, scaled to a
	/// 1280-unit height, and slot buttons stop taking touches. Example: on a 1920x1080 screen Ratio
	/// is about 1.185, which gives a collider about 2276 by 1280.
	/// </summary>
	void OnDeadEventListDragStart()
	{
		float Ratio = 1280f / Screen.height;
		UIGroup.Collider.size = new Vector3(Screen.width * Ratio, Screen.height * Ratio, 1f);
		UIGroup.Collider.center = Vector3.zero;
		
		foreach(var data in UIGroup.EventList)
        {
			data.Button.GetComponent<BoxCollider>().enabled = false;
        }

		// The button under the touch is forced back to its normal state at once, so its pressed
		// look does not last through the drag.
		UIButton fixButton = UICamera.currentTouch.pressed.GetComponent<UIButton>();
		if(fixButton != null)
		{
			//더이상 커지는데로 놔두지 않을려고 셋팅
		    fixButton.SetState(UIButtonColor.State.Normal, true);
		}
	}

	/// <summary>
	/// The drag collider is switched off while the slot colliders are turned back on, then
	/// re-enabled, and the collider's saved size and center are restored.
	/// </summary>
	void OnDeadEventListDragFinish()
	{
		BoxCollider collider = UIGroup.DragView.GetComponent<BoxCollider>();
		collider.enabled = false;
		foreach(var data in UIGroup.EventList)
		{
			data.Button.GetComponent<BoxCollider>().enabled = true;
		}
		
		collider.enabled = true;
		UIGroup.Collider.size = UIGroup.ColliderOrgSize;
		UIGroup.Collider.center = UIGroup.ColliderOrgCenter;
	}

	
	public delegate void OnStringEvent(string Value);
	public delegate void OnVoidEvent();

    /// <summary>
    /// Slot buttons sit two levels below their ItemShopComp, so the handler climbs parent.parent to
    /// find the slot and ignores anything else. A slot whose BuySucc object is showing raises
    /// nothing; otherwise its theme key goes to OnSelectButtonEvent.
    /// </summary>
    void OnSelectSlot(GameObject Object)
    {
        ItemShopComp GroupTemp = Object.transform.parent.parent.GetComponent<ItemShopComp>();
        
		if (GroupTemp == null)
        {
            return;
        }

        if (GroupTemp.BuySucc.activeSelf)
        {
            return;
        }
        if (OnSelectButtonEvent != null)
        {
            OnSelectButtonEvent(GroupTemp.Value);
        }
    }

}
