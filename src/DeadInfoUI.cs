/*
 * Lists the events of one theme and marks each event whose id is in the player's dead list.
 * SetDeadInfoList fills a pool of slots that grows one prefab at a time. It also remembers the
 * theme, so the return button can report which theme to go back to. Start wires the return button
 * and the toggle group, and each recognized toggle press requests the matching time-of-day list.
 * During a drag the collider is enlarged and slot icon colliders are turned off; both are restored
 * when the scroll view's drag finishes.
 */
using UnityEngine;
using System.Collections.Generic;

public class DeadInfoUI : MonoBehaviour {
    

	/// <summary>
	/// The grid, labels, return button and slots are assigned in the inspector; the scroll view,
	/// collider and drag view fields are inherited from SharedData.DragViewData.
	/// </summary>
	[System.Serializable]
	public class DeadInfoListGroup : SharedData.DragViewData
	{
		public UIGrid SelectGrid;
		public UILabel TitleLabel;
		public UIButton ReturnListBtn;
		public UILabel ReturnListLabel;
		public List<ItemShopComp> EventList = new List<ItemShopComp>();
	}

	/// <summary>
	/// Theme key of the list last built; OnReturnListTab sends it back to listeners.
	/// </summary>
	public string Type;

	public DeadInfoListGroup UIGroup;
	public ShopUI_Toggle UIToggleGroup;

	// Use this for initialization
	void Start () 
	{
		//이벤트 리스트를 돌려 볼 스크롤뷰 드래그 이벤트 설정
		UIGroup.ScrollView.onDragStarted += OnDeadInfoListDragStart;
        // Here drag finish follows the scroll view's own drag end, not a centering component.
        UIGroup.ScrollView.onDragFinished += OnDeadInfoListDragFinish;
		UIGroup.ColliderOrgSize = UIGroup.Collider.size;
		UIGroup.ColliderOrgCenter = UIGroup.Collider.center;

        UIHelper.RegisterUIButtonHandler(UIGroup.ReturnListBtn, gameObject, OnReturnListTab, UIButtonMessage.Trigger.OnRelease);
		
		//상점 탭이 이동하기 위한 버튼 데이터 설정 
		UIToggleGroup.OnSelectToggleEvent += OnSelectToggle;
		UIToggleGroup.OnHomeEvent += OnHomGroupEvent;

		if(Singleton<GameManager>.Instance.JapanValue)
		{
			UIHelper.SetLabelText(UIGroup.ReturnListLabel, "リストヘ");
		}
	}

	
	public event OnStringEvent OnReturnTypeListEvent;
	public event OnVoidEvent OnReturnListEvent;
	public event OnVoidEvent OnReturnHomeEvent;
	public event OnVoidEvent OnMorningDeadListEvent;
	public event OnVoidEvent OnAfterNoonDeadListEvent;
	public event OnVoidEvent OnNightDeadListEvent;

    /// <summary>
    /// No time type is tracked here, so a recognized toggle press raises its request even for the
    /// time already shown; presses while inactive are ignored.
    /// </summary>
    private void OnSelectToggle(string Name)
    {
        if (!gameObject.activeSelf)
            return;
		
		if(Name.Equals("TOGGLE_2"))
		{
			if(OnAfterNoonDeadListEvent != null)
			{
				OnAfterNoonDeadListEvent();
			}
		}
		else if(Name.Equals("TOGGLE_3"))
		{
			if(OnNightDeadListEvent != null)
			{
				OnNightDeadListEvent();
			}
		}
		else if(Name.Equals("TOGGLE_1"))
		{
			if(OnMorningDeadListEvent != null)
			{
				OnMorningDeadListEvent();
			}
		}
	}

	/// <summary>
	/// Returns an empty string for any theme key that is not listed.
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
	/// Rebuilds the list for one theme key: slot i shows event i's title and a BuySucc marker when
	/// that event id is in the player's dead list.
	/// </summary>
	public void SetDeadInfoList(string EventType)
	{
		AllItemListCompHide();
        
		BoxCollider collider = UIGroup.DragView.GetComponent<BoxCollider>();
        collider.enabled = false;

        List<int> EventList = Singleton<GameManager>.Instance.EventTableManager.GetThemaKindList(EventType);

        if (EventList == null)
        {
            return;
        }

        for (int iCnt = 0; iCnt < EventList.Count; iCnt++)
        {
            // The pool grows by one slot per AddEventData call, just before that slot is used.
            if (iCnt >= UIGroup.EventList.Count)
            {
                AddEventData();
            }
            EventDataDesc _EventDesc = Singleton<GameManager>.Instance.EventTableManager.GetEventDataDesc(EventList[iCnt]);

            if (_EventDesc == null)
            {
                // An event without a description is skipped and its slot stays hidden.
                continue;
            }

			UIHelper.SetLabelText(UIGroup.EventList[iCnt].Title, _EventDesc.TitleName);
			// List.Find returns 0 when nothing matches, so a nonzero result means the id is in the
			// dead list.
			int iDeadID = Singleton<GameManager>.Instance.PlayerData.UserDeadList.Find(
				(temp) => { return temp == EventList[iCnt]; });

			if(iDeadID == 0)
			{
				UIGroup.EventList[iCnt].BuySuccShow(false);
			}
			else
			{
				UIGroup.EventList[iCnt].BuySuccShow(true);
			}

			//If there is no other language file than korean.
			if(Singleton<GameManager>.Instance.JapanValue)
				UIHelper.SetLabelText(UIGroup.EventList[iCnt].InfoBtnLabel, "死亡");


			UIGroup.EventList[iCnt].gameObject.SetActive(true);
        }
		// Set after the loop, so a return on a null event list keeps the previous theme for the
		// return button.
		Type = EventType;
        UIGroup.SelectGrid.Reposition();

		UIHelper.SetLabelText(UIGroup.TitleLabel, GetEventTypeName(EventType));

		// Resets the panel position and clip offset so each rebuilt list starts scrolled to the
		// top.
		UIGroup.ScrollView.GetPanel().gameObject.transform.localPosition = Vector3.zero;
		UIGroup.ScrollView.GetPanel().clipOffset = Vector2.zero;
		
		collider.enabled = true;
		// Turns the slot icon colliders back on and restores the collider's saved size and center.
		OnDeadInfoListDragFinish();
	}

	/// <summary>
	/// Adds exactly one hidden slot from its own prefab; unlike the theme list, no button handlers
	/// are registered on it.
	/// </summary>
	private void AddEventData()
    {
        Object go = Resources.Load("PrefabData/[UI_GROUP]/[UI_COMP]/SelectDeadGroup");
        GameObject Event = Instantiate(go) as GameObject;

        if (Event == null)
        {
            return;
        }
        Event.transform.parent = UIGroup.SelectGrid.transform;
        Event.transform.localScale = new Vector3(1f, 1f, 1f);

        ItemShopComp tempDataGroup = Event.GetComponent<ItemShopComp>();
        if (tempDataGroup != null)
        {
            tempDataGroup.gameObject.SetActive(false);
            UIGroup.EventList.Add(tempDataGroup);
        }
    }

    public void AllItemListCompHide()
    {
        foreach (var data in UIGroup.EventList)
        {
            data.InitGroupData();
            data.gameObject.SetActive(false);
        }
    }

	private void OnHomGroupEvent()
    {
        if (OnReturnHomeEvent != null)
        {
            OnReturnHomeEvent();
        }
    }


    /// <summary>
    /// Sends the current theme so the listener can return to the list the user came from.
    /// </summary>
    void OnReturnListTab(GameObject Obj)
    {
        if (OnReturnTypeListEvent != null)
        {
            OnReturnTypeListEvent(Type);
        }
    }


    /// <summary>
    /// Shows with a 0.3 second scale pop from zero, replacing any earlier TweenScale, or hides; the
    /// toggle group takes the same visibility.
    /// </summary>
    public void DeadInfoListShow(bool show = false)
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
		
		this.gameObject.SetActive(show);
	}

	void OnDeadInfoListDragStart()
	{
		// Enlarges the collider to a screen-sized box in a 1280-unit-high space and turns slot
		// icon colliders off for the drag.
		float Ratio = 1280f / Screen.height;
        UIGroup.Collider.size = new Vector3(Screen.width * Ratio, Screen.height * Ratio, 1f);
		UIGroup.Collider.center = Vector3.zero;
		
		foreach(var data in UIGroup.EventList)
        {
			data.IConSpr.GetComponent<BoxCollider>().enabled = false;
        }
        UIButton fixButton = UICamera.currentTouch.pressed.GetComponent<UIButton>();
        if (fixButton != null)
        {
            //더이상 커지는데로 놔두지 않을려고 셋팅
            fixButton.SetState(UIButtonColor.State.Normal, true);
        }
	}

	void OnDeadInfoListDragFinish()
	{
		BoxCollider collider = UIGroup.DragView.GetComponent<BoxCollider>();
		collider.enabled = false;
		foreach(var data in UIGroup.EventList)
		{
			data.IConSpr.GetComponent<BoxCollider>().enabled = true;
		}
		
		collider.enabled = true;
		UIGroup.Collider.size = UIGroup.ColliderOrgSize;
		UIGroup.Collider.center = UIGroup.ColliderOrgCenter;
	}

	public delegate void OnStringEvent(string Type);
	public delegate void OnVoidEvent();
}
