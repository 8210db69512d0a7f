/*
 * Drives the in-game screen: it shows and hides panels, runs alpha and position tweens, and turns
 * button clicks and child-UI callbacks into its own C# events for a controller to handle.
 * InitUIGroup must run before any of this works, because it registers the button handlers,
 * subscribes to the child UIs and to EventManager, and opens the home view. An event round passes
 * through shared fields: OnActiveEvent stores CurEventID, OnActiveEventDirectionEnd builds the
 * choice list from it, slot picks are forwarded outward, and OnChangeStateDirectionEnd resets
 * CurEventID, SpendTime and StartPackageID. Update advances the title fade, the two-phase sliding
 * scene-switch effect and the alpha panel, and sets EffectEnd when they finish.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class InGameUI : MonoBehaviour {
	
	/// <summary>
	/// Holds the scene references for the main screen; System.Serializable lets Unity show this
	/// nested class as one inspector field and fill it there, so every member must be assigned
	/// before the methods below touch it.
	/// </summary>
	[System.Serializable]
	public class GameUIGroup
	{
		public GameObject TopMenu;
		
		public UISprite TopTileSpr;
		public UILabel TopTitleLabel;
		public UILabel TopTimeLabel;
		
		public UILabel TopCommentLabel;
		public UIInput ID_Input;
		
		public UISprite TopCommentSpr;
		
		public UILabel TopSelectLabel;
		
		public UISprite CharInfo;
		
		public GameObject MiddleDirGroup;
		
		public GameObject TudackGroup;
		public UIButton SelectViewBtn;
		public UIButton NextViewBtn;
		
		public UIPanel TitlePlane;
		public UISprite TitleSpr;
		public UIButton GroupStartBtn;
		
		
		public UIPanel EffectPanel;
		public UIPanel EffectAlphaPanel;
		public UILabel EffectTitleLabel;
		
		public UISprite EffectMoveSpr;
		
		public UILabel LiveDay;
		
		public GameObject Home_Groups;
		public ShopUI_Manager Shop_Groups;
		
		//FadeInOut 관련
		public UISprite FadeSpr;
		
		//StartGroup
		public GameObject GameStartGroup;
		public GameObject LoginGroup;
		public UIButton StartBtn;
		
		public UIButton FaceBookLoginBtn;		
		public UIButton G_PlusLoginBtn;
		public UIButton GuestLoginBtn;
		
		public GameObject NetWorkDelayObj;
	
		//데일리 보상
		public UILabel DayRewardLabel;
		public UIButton DayRewardBtn;
	}
	
	/// <summary>
	/// Every method that touches a widget goes through this group, so a missing inspector reference
	/// shows up as a NullReferenceException at the first call that uses it.
	/// </summary>
	public GameUIGroup UIGroup;
	public EventUI UIEvent_Group;
	public StoryUI UIStory_Group;
	public UserStateUI UIUserState_Group;
	public ResultUI UIResult_Group;
	public PackageSelectUI UIPackageUI;
	public TalkGroupUI UITalk_Group;
	public GameObject UI_PopUp;
	public GameObject UI_SubPopUp;
	public MsgBoxUI UIMsgBox_Group;
	public SubMsgBoxUI UISubMsgBox_Group;
	public bool	bFadeOut = false;
	
	//eventList
	public delegate void OnVoidEvent();
	public delegate void OnBoolEvent(bool Show);
	public delegate void OnIntEvent(int SpendTime);
	public delegate void OnStringEvent(string Value);
	public delegate void OnSlotEvent(int Slot);
	public delegate void OnResultEvent(EventDataDesc Data, int Slot);
	public delegate void OnEventDescEvent(EventDataDesc Data);
	public delegate void TwoIntEvent(int Value1, int Value2);
	
	/// <summary>
	/// Each handler in this class checks its event for null before raising it, so an event with no
	/// subscribers is skipped silently.
	/// </summary>
	public event OnVoidEvent EventStartEventHandler;
	public event OnVoidEvent ResultDirectionEnd;
	public event OnVoidEvent OnStringDirEndEvent;
	public event OnVoidEvent OnPassSendEvent;
	public event OnVoidEvent DayRewardEventHandler;
	public event OnVoidEvent GuestLoginEventHandler;
	public event OnVoidEvent OnCameraShakeEventHandler;
	public event TwoIntEvent  MsgBoxOkEventHandler;
	
	public event OnIntEvent   ChangeStateEventHandler;
	public event OnSlotEvent  OnDirSelectSlotEvent;
	public event OnSlotEvent  OnUpPakcageSelectSlotEvent;
	public event OnIntEvent   EventSelectEventHandler;
	public event OnBoolEvent  CommentDirectionEventHandler;
	public event OnResultEvent EventResultDirectionStartEventHandler;
	public event OnEventDescEvent EventDirectionStartEventHandler;
	public event OnIntEvent   ChangeStateDirectionEventHandler;
	public event OnIntEvent   OnQuestRewardEventHandler;
	
	public event OnStringEvent  InitStateChangeDirectionStartEventHandler;
	public event OnVoidEvent OnNextDirEvent;	
	public event OnVoidEvent OnFadeInEndEvent;
	public event OnVoidEvent OnDiaryQuestNoticeEvent;
	public event OnVoidEvent OnAchievementNoticeEvent;
	public event OnVoidEvent OnTalkAniChangeEvent;
	
	public event OnStringEvent OnStartEvent;
	
	//Init Data
	public int CurEventID = -1;
	/// <summary>
	/// Set by StartPackageEvent and passed out unchanged by OnChangeStateEvent; -1 means no package
	/// has been started.
	/// </summary>
	protected int StartPackageID = -1;
	protected int SpendTime = 0;
	/// <summary>
	/// Gate for MsgBoxShow: true only between MsgBoxSetData and MsgBoxHide, so a box is never shown
	/// without fresh data.
	/// </summary>
	protected bool ResultValue = false;
	
	public bool bEventDirValue;
	public bool EffectEnd;
	
	protected float   TitleAlpaTime = 0f;
	public float UpdateTickValue = 100.0f;
	protected bool TitleAlpaUpdate = false;
	
	protected Vector3 StartEffectPanelPos;
	protected Vector3 EndEffectPanelPos;
	
	/// <summary>
	/// Phase of the scene-switch slide run by UpdateSceneSwitchEffect: 0 idle, 1 slide in to the
	/// centre, 2 slide out to the left.
	/// </summary>
	protected int SceneSwitchUpdateValue = 0;
	
	
	// Use this for initialization
	void Start () {
		
		// The slide's start and end points scale screen width by 1280 / Screen.height and then by
		// 1.2. For a 1920x1080 screen: 1280/1080 ≈ 1.185, times 1920 ≈ 2276, times 1.2 ≈ 2731, so
		// the sprite starts at x ≈ 2731 and ends at x ≈ -2731.
		float Value = (1280.0f / Screen.height);
	
		StartEffectPanelPos.x =  (Value * Screen.width) * 1.2f;
		EndEffectPanelPos.x = -(Value * Screen.width) * 1.2f;
		UIGroup.EffectMoveSpr.transform.localPosition = StartEffectPanelPos; 
	}
	
	/// <summary>
	/// With no argument the delay indicator is hidden; the login handlers pass true before their
	/// network calls.
	/// </summary>
	public void NetDelaySprShow(bool Show=false)
	{
		UIGroup.NetWorkDelayObj.SetActive(Show);
	}
	
	/// <summary>
	/// Restarts a one-second fade from opaque to clear over the whole view. Any old TweenAlpha is
	/// destroyed first so two tweens never fight over the alpha.
	/// </summary>
	public void FadeInOutSceneEffect()
	{
		UIGroup.FadeSpr.alpha = 1.0f;
		
		TweenAlpha Alpha = UIGroup.FadeSpr.gameObject.GetComponent<TweenAlpha>();
		
		if(Alpha != null)
		{
			Destroy(Alpha);
		}
		
		UIWidget Widget = UIGroup.FadeSpr.gameObject.GetComponent<UIWidget>();
		
		if(Widget != null)
		{
			// Sizes the sprite in the same scaled units as the slide effect, e.g. a 1080x1920
			// screen gives 1280/1920 ≈ 0.667, so the widget is 720x1280; the 1.1 scale then makes
			// it slightly larger than the view.
			float Value = (1280.0f / Screen.height);
			
			Widget.width = (int)(Screen.width * Value);
			Widget.height = (int)(Screen.height * Value);
			
			UIGroup.FadeSpr.gameObject.transform.localScale = new Vector3(1.1f , 1.1f, 1.1f);
		}
		
		Alpha = UIGroup.FadeSpr.gameObject.AddComponent<TweenAlpha>();
		Alpha.from = 1.0f;
		Alpha.to = 0.0f;
		Alpha.duration = 1.0f;
		Alpha.style = UITweener.Style.Once;
		Alpha.ignoreTimeScale = false;
		
		if(!UIGroup.FadeSpr.gameObject.activeSelf)
		{
			UIGroup.FadeSpr.gameObject.SetActive(true);
		}
	}
	
	/// <summary>
	/// Passes the box contents to the message box and arms ResultValue so that the next MsgBoxShow
	/// call acts.
	/// </summary>
	public void MsgBoxSetData(bool IsLive, int TableID, int AdsValue, int CostType, int RewardCost, int DieID, int EventID, bool EventValue = false, int Quiz = 1, int ResultID = -1)
	{
		UIMsgBox_Group.MsgBoxShowType(IsLive, TableID, AdsValue,  CostType, RewardCost,  DieID, EventID, EventValue, Quiz, ResultID);
		
		ResultValue = true;
	}
	
	/// <summary>
	/// Returns false and changes nothing if MsgBoxSetData has not been called since the last
	/// MsgBoxHide; otherwise it toggles the box and the popup backdrop together.
	/// </summary>
	public bool MsgBoxShow(bool Show, bool OneDay=false)
	{
		if(ResultValue)
		{
			UIMsgBox_Group.MsgBoxShow(Show, OneDay);
			UI_PopUp.SetActive(Show);
		}
		
		return ResultValue;
	}

	/// <summary>
	/// An empty Comment does nothing, and Comment must not be null because Equals is called on it.
	/// When target is false the speaker label is set to the player's name before the line is added.
	/// </summary>
	public void HomeGroupStart(string Comment, bool target=false)
	{
		if(!Comment.Equals(string.Empty))
		{
			if(!target)
			{
				UITalk_Group.TalkNameLable(Singleton<GameManager>.Instance.UserName); 
			}
			UITalk_Group.TalkListString(Comment, target);
		}
	}

	public void TopTimeValue(string TimeValue)
	{
		UIHelper.SetLabelText(UIGroup.TopTimeLabel, TimeValue);
	}
	
	public void TopTitleName(string Name)
	{
		UIHelper.SetLabelText(UIGroup.TopTitleLabel, Name);
	}
	
	public void CommentValeShow(bool Show)
	{
		UIGroup.TopCommentSpr.gameObject.SetActive(Show);
		UIGroup.TopCommentLabel.gameObject.SetActive(Show);
	}
	
	public void SelectValueShow(bool Show)
	{
		UIGroup.TopSelectLabel.gameObject.SetActive(Show);
	}
	
	
	public void DirResultUIShow(Dir_Data.ResultData List, bool Clear=false)
	{
		UIResult_Group.SetResultData(List, Clear);
	}
	
	
	public void CommentValueString(string Comment)
	{
		UIHelper.SetLabelText(UIGroup.TopCommentLabel, Comment);
	}
	
	/// <summary>
	/// Showing the event list also calls GroupNextShow(false).
	/// </summary>
	public void EventUIShow(bool show=false)
	{
		UIEvent_Group.gameObject.SetActive(show);
		
		if(show)
		{
			GroupNextShow(false);
		}
	}
	
	public void StoryUIShow(bool show=false)
	{
		UIStory_Group.gameObject.SetActive(show);
	}
	
	public void UpdateGameFactor()
	{
	}

	/// <summary>
	/// The group is deactivated first so the new tween starts from its from value when showing
	/// reactivates it.
	/// </summary>
	public void MiddleDirectionShow(bool show=false)
	{
		UIGroup.MiddleDirGroup.gameObject.SetActive(false);
			
		TweenAlpha Alpha = UIGroup.MiddleDirGroup.GetComponent<TweenAlpha>();
		
		if(Alpha != null)
		{	
			Destroy(Alpha);
		}
		
		// show picks the direction: 0 to 1 when showing, 1 to 0 when hiding, each over 0.3
		// seconds. On the hide path the group was deactivated above and stays inactive.
		Alpha = UIGroup.MiddleDirGroup.AddComponent<TweenAlpha>();
		Alpha.from = show ? 0.0f : 1.0f;
		Alpha.to = show ? 1.0f : 0.0f;
		Alpha.duration = 0.3f;
		Alpha.ignoreTimeScale = false;
		
		if(show)
		{
			Singleton<GameManager>.Instance.GameSoundManager.EffSoundPlay("6", false, 20.0f);
			UIGroup.TudackGroup.SetActive(false);
			UIGroup.MiddleDirGroup.gameObject.SetActive(true);
			// The callbacks run at once, not when the tween ends; FadeInCallback then schedules
			// the hide call one second later, so a show always turns into a hide through
			// FadeOutCallback.
			FadeInCallback();
		}
		else
		{
			FadeOutCallback();
		}
	}
	
	/// <summary>
	/// Runs NextState after Time seconds of scaled game time, so a time scale of 0 holds it back; a
	/// null action is skipped.
	/// </summary>
	IEnumerator ChangeSceneDelay(System.Action NextState,float Time=3.0f)
	{
		yield return new WaitForSeconds(Time);
		
		if(NextState != null) 
			NextState();
	}
	
	/// <summary>
	/// Polls once per frame and runs NextState on the first frame EffectEnd is true. If NextState
	/// is null the loop never ends, because the break is only reached after a call.
	/// </summary>
	public IEnumerator ChangeEffectSceneDelay(System.Action NextState)
	{
		while(true)
		{		
			yield return null;
			
			if(EffectEnd && NextState != null)
			{
				NextState();
				break;	
			}
		}
	}
	
	
	public void TitleSprShow(bool Show=false)
	{
		if(Show)
		{
			// The label's alpha is set to 0 before the tween is added, so the fade-in starts
			// invisible even for the first frame; hiding skips the tween and just deactivates the
			// label.
			UIGroup.TopTitleLabel.alpha = 0.0f;
			TweenAlpha Alpha = UIGroup.TopTitleLabel.gameObject.GetComponent<TweenAlpha>();
			
			if(Alpha != null)
			{
				Destroy(Alpha);
			}
			
			Alpha = UIGroup.TopTitleLabel.gameObject.AddComponent<TweenAlpha>();
			Alpha.from = 0.0f;
			Alpha.to = 1.0f;
			Alpha.duration = 0.3f;
			Alpha.ignoreTimeScale = false;
		}
		
		UIGroup.TopTitleLabel.gameObject.SetActive(Show);
	}
	
	/// <summary>
	/// Reached only from MiddleDirectionShow(true). Subscribers to OnFadeInEndEvent run before the
	/// one-second hide timer starts.
	/// </summary>
	public void FadeInCallback()
	{
		UIGroup.TudackGroup.SetActive(true);
		
		if(OnFadeInEndEvent != null)
		{
			OnFadeInEndEvent();
		}
		
		StartCoroutine(ChangeSceneDelay(()=>{
				UIGroup.TudackGroup.SetActive(false);
				MiddleDirectionShow(false);
				}
				, 1.0f));
	}
	
	/// <summary>
	/// Ends the middle direction: shows the top tile, tells subscribers through ResultDirectionEnd
	/// and clears bFadeOut.
	/// </summary>
	public void FadeOutCallback()
	{
		UIGroup.TudackGroup.SetActive(false);
		UIGroup.TopTileSpr.gameObject.SetActive(true);
		
		if(ResultDirectionEnd != null)
		{
			ResultDirectionEnd();
		}
		
		bFadeOut = false;
	}
	
	public void OnPassEvent(GameObject Obj)
	{
		if(OnPassSendEvent != null)
		{
			OnPassSendEvent();
		}
	}
	
	public void OnDayRewardEvent(GameObject Obj)
	{
		if(DayRewardEventHandler != null)
		{
			DayRewardEventHandler();
		}
	}
	public void SetDayReward()
	{
		// "{0:n0}" formats with group separators and no decimals, e.g. 12345 becomes "12,345"
		// under an English culture.
		string DayValue = string.Format("{0:n0}", Singleton<GameManager>.Instance.AddEventMoney);
		UIHelper.SetLabelText(UIGroup.DayRewardLabel, DayValue);
	}
	
	/// <summary>
	/// Must run once before the screen is used. Calling it again would add the same handlers a
	/// second time with +=, so each callback would then fire twice.
	/// </summary>
	public void InitUIGroup()
	{
		UIEvent_Group.RegisterEventListEvent();
		UIHelper.RegisterUIButtonHandler(UIEvent_Group.UIGroup.PassBtn, gameObject, OnPassEvent, UIButtonMessage.Trigger.OnClick);
		UIHelper.RegisterUIButtonHandler(UIGroup.SelectViewBtn, gameObject, OnSelectViewEvent, UIButtonMessage.Trigger.OnRelease);
		UIHelper.RegisterUIButtonHandler(UIGroup.NextViewBtn, gameObject, OnNextViewEvent, UIButtonMessage.Trigger.OnRelease);
		UIHelper.RegisterUIButtonHandler(UIGroup.StartBtn, gameObject, OnStartBtnEvent, UIButtonMessage.Trigger.OnRelease);
		UIHelper.RegisterUIButtonHandler(UIGroup.FaceBookLoginBtn, gameObject, OnFaceBookEvent, UIButtonMessage.Trigger.OnClick);
		UIHelper.RegisterUIButtonHandler(UIGroup.G_PlusLoginBtn, gameObject, OnGPlusEvent, UIButtonMessage.Trigger.OnClick);
		UIHelper.RegisterUIButtonHandler(UIGroup.GuestLoginBtn, gameObject, OnGuestLoginEvent, UIButtonMessage.Trigger.OnClick);
		UIHelper.RegisterUIButtonHandler(UIGroup.DayRewardBtn, gameObject, OnDayRewardEvent, UIButtonMessage.Trigger.OnClick);
       
		UIResult_Group.ResultEventHandler += OnResultOutEvent;
		
		// Prefills the ID field with the text OnStartBtnEvent saved under the same key.
		UIGroup.ID_Input.value = Singleton<GameManager>.Instance.SaveData.GetValueString("DEFAULT_INPUT");
		
		UITalk_Group.ClickEventHandler += CameraShakeEvent;
		UITalk_Group.OnGroupStartEvent += GroupStartBtnEvent;
		UITalk_Group.OnChangAniEvent += OnChangeAniEvent;
		
		UIMsgBox_Group.OnOkEventHandler += MsgBoxOkEvent;
		
		UISubMsgBox_Group.OnCancelEventHandler += OnSubMsgBoxCancel;
		UISubMsgBox_Group.OnOkEventHandler += OnSubMsgBoxOk;
		
		UIStory_Group.OnSelectToggleEvent += OnSelectToggle;
		UIEvent_Group.OnDirSelectEvent += OnSelectSlotEvent;
		
		UIPackageUI.OnDirSelectEvent += OnSelectSlotEvent;
		UIPackageUI.OnUpSelectEventHandler += OnSelectUpPackageSlotEvent;
		Singleton<EventManager>.Instance.OnSuffleReturnEventHandler += OnActiveEvent;
		Singleton<EventManager>.Instance.OnChangeStateEventHandler += OnChangeStateEvent;
		
		UIGroup.Shop_Groups.SelectItemEvent += OnSelectItemEvent;
		UIGroup.Shop_Groups.OnHomeGroupShowEvent += OnHomeEvent;
		UIGroup.Shop_Groups.OnQuestGroupShowEvent += OnQuestShowEvent;
		UIGroup.Shop_Groups.OnSelectQuestRewardEvent += OnQuestRewardEvent;
		UIGroup.Shop_Groups.OnAchievementGroupShowEvent += OnAchievemtShowEvent;
		
		UIEvent_Group.gameObject.SetActive(false);
		UIGroup.SelectViewBtn.gameObject.SetActive(false);
		UIGroup.Shop_Groups.IniShopManager();
		
		// Ends in the home view, which also hides the shop through OnSelectToggle.
		OnSelectToggle("HOME");
	}
	
	public void OnQuestRewardEvent(int QuestID)
	{
		if(OnQuestRewardEventHandler != null)
		{
			OnQuestRewardEventHandler(QuestID);
		}
	}
	
	public void OnQuestShowEvent()
	{
	} 
	public void OnAchievemtShowEvent()
	{
		if(OnAchievementNoticeEvent != null)
		{
			OnAchievementNoticeEvent();
		}
	}
	
	/// <summary>
	/// The start and login groups are opposites: showing one always hides the other.
	/// </summary>
	public void StartGroupShow(bool Show = false)
	{
		UIGroup.GameStartGroup.SetActive(Show);
		UIGroup.LoginGroup.SetActive(!Show);
	}
	
	private void OnFaceBookEvent(GameObject Obj)
	{
		
	}
	
	private void OnGPlusEvent(GameObject Obj)
	{
	
		// The delay indicator is shown before the login call and is not hidden here.
		this.NetDelaySprShow(true);
		GameManager.FacebookLinkG_PlusLogin();
	}
	
	private void OnGuestLoginEvent(GameObject Obj)
	{
		this.NetDelaySprShow(true);
		
		if(GuestLoginEventHandler != null)
		{
			GuestLoginEventHandler();
		}
	}
	
	
	private void OnChangeAniEvent()
	{
		if(OnTalkAniChangeEvent != null)
		{
			OnTalkAniChangeEvent();
		}
	}
	
	private void OnHomeEvent()
	{
		OnSelectToggle("HOME");
	}
	
	/// <summary>
	/// A shop item pick opens the sub message box in item-buy mode with the item's ID and shows its
	/// backdrop.
	/// </summary>
	private void OnSelectItemEvent(int ID)
	{
		//subMsgBox
		UISubMsgBox_Group.SetSubMsgTypeData(SharedData.SUB_MSG_TYPE.ITEM_BUY_MSG, ID);
		UISubMsgBox_Group.SubMsgBoxShow(true);
		UI_SubPopUp.SetActive(true);
	}
	
	private void OnSubMsgBoxCancel()
	{
		UISubMsgBox_Group.SubMsgBoxShow(false);
		UI_SubPopUp.SetActive(false);
	}
	
	/// <summary>
	/// OK and Cancel do the same thing here: both close the sub box and its backdrop.
	/// </summary>
	private void OnSubMsgBoxOk()
	{
		UISubMsgBox_Group.SubMsgBoxShow(false);
		UI_SubPopUp.SetActive(false);
	}
	
	/// <summary>
	/// Names other than "HOME", "SHOP" and "DIARY" are ignored. HOME fades only when leaving an
	/// open shop; SHOP does nothing if the shop is already open; DIARY fades only when it has to
	/// open the shop, and always switches to the diary list.
	/// </summary>
	private void OnSelectToggle(string ToggleName)
	{
		if (ToggleName.Equals("HOME"))
		{
			if (!UIGroup.Home_Groups.activeSelf)
			{
				UIGroup.Home_Groups.SetActive(true);
			}

			if (UIGroup.Shop_Groups.gameObject.activeSelf)
			{
				FadeInOutSceneEffect();
			}

			UIGroup.Shop_Groups.ShopUIManagerShow (false);
		}
		else if (ToggleName.Equals("SHOP"))
		{
			if(!UIGroup.Shop_Groups.gameObject.activeSelf)
			{
				UIGroup.Shop_Groups.ShopUIManagerShow(true);
				FadeInOutSceneEffect();
				UIGroup.Shop_Groups.OnMain_ListShowEvent();
			}
		}
		else if (ToggleName.Equals("DIARY"))
		{
			if (!UIGroup.Shop_Groups.gameObject.activeSelf)
			{
				UIGroup.Shop_Groups.ShopUIManagerShow(true);
				FadeInOutSceneEffect();
			}

			UIGroup.Shop_Groups.OnDiary_ListShowEvent();
		}
	}
	
	public void MsgBoxOkEvent(int DieID, int EventID)
	{
		if(MsgBoxOkEventHandler != null)
		{
			MsgBoxOkEventHandler(DieID, EventID);
		}
	}
	
	public void MsgBoxHide()
	{
		// Disarms the gate first, so a later MsgBoxShow returns false until MsgBoxSetData runs
		// again.
		ResultValue = false;
		UIMsgBox_Group.MsgBoxShow(false, false);
	}
	
	/// <summary>
	/// Starts or stops the per-frame TitlePlane fade in TitleUpdate; passing false stops the fade
	/// wherever it is.
	/// </summary>
	public void TitleAphaStart(bool show = true)
	{
		TitleAlpaUpdate = show;
	}
	
	public void GameStartDir(bool Init = false)
	{
		UIGroup.StartBtn.gameObject.SetActive(false);
		UIGroup.ID_Input.gameObject.SetActive(false);
		
		// The bars read values out of 100, e.g. HP 75 fills 0.75. Stress is drawn inverted, so
		// stress 30 fills 0.7 of its bar.
		float value = Singleton<GameManager>.Instance.PlayerData.HP_Value / (float)100;
		
		UIUserState_Group.GroupUI.HPValue.fillAmount = value;
		UIHelper.SetLabelText(UIUserState_Group.GroupUI.HPLabel, Singleton<GameManager>.Instance.PlayerData.HP_Value+ " / 100 ");
		
		value = Singleton<GameManager>.Instance.PlayerData.StressValue / (float)100;
		
		UIUserState_Group.GroupUI.StressValue.fillAmount = 1.0f - value;
		UIHelper.SetLabelText(UIUserState_Group.GroupUI.StressLabel, Singleton<GameManager>.Instance.PlayerData.StressValue+ " / 100 ");
		
		value = (float)Singleton<GameManager>.Instance.PlayerData.Exp / (float)100;	
		
		UIUserState_Group.GroupUI.LuckyValue.fillAmount = value;
		
		UIUserState_Group.SetUserMoenyValue(Singleton<GameManager>.Instance.GameMoney);
		
		SetLiveDay((int)Singleton<GameManager>.Instance.PlayerData.LiveDay);
		
		UIHelper.SetLabelText(UIUserState_Group.GroupUI.LVLabel, Singleton<GameManager>.Instance.PlayerData.Level.ToString());
		float exp = Singleton<GameManager>.Instance.PlayerData.ExpPersent;
		UIHelper.SetLabelText(UIUserState_Group.GroupUI.ExpLabel, exp.ToString() + " %");
		UIUserState_Group.SetUserExpPersent(0, Singleton<GameManager>.Instance.PlayerData.ExpPersent, Init);
	}
	
	/// <summary>
	/// Subscribers get the typed text before it is saved, and the save happens even when there are
	/// no subscribers.
	/// </summary>
	public void OnStartBtnEvent(GameObject Obj)
	{
		if(OnStartEvent != null)
		{
			OnStartEvent(UIGroup.ID_Input.value);
		}
		
		Singleton<GameManager>.Instance.SaveData.SetValue("DEFAULT_INPUT", UIGroup.ID_Input.value);
		Singleton<GameManager>.Instance.SaveData.Save();
	}
		
	public void SetLiveDay(int liveday)
	{
		// The int is cast to uint; in C#'s default unchecked context a negative day wraps, e.g. -1
		// becomes 4294967295. The stored uint is what both labels then show.
		Singleton<GameManager>.Instance.PlayerData.LiveDay = (uint)liveday;
		UIHelper.SetLabelText(UIGroup.LiveDay, Singleton<GameManager>.Instance.PlayerData.LiveDay.ToString());
		
		UIMsgBox_Group.LiveDay(Singleton<GameManager>.Instance.PlayerData.LiveDay.ToString());
	}
	
	public void CameraShakeEvent()
	{
		if(OnCameraShakeEventHandler != null)
		{
			OnCameraShakeEventHandler();
		}
	}

	public void GroupStartBtnEvent()
	{
		if(OnStringDirEndEvent != null)
		{
			OnStringDirEndEvent();
		}
	}
	
	public void NextViewEventShow()
	{
		UIGroup.NextViewBtn.gameObject.SetActive(true);
	}
	
	/// <summary>
	/// The button hides itself after forwarding, so each NextViewEventShow allows a single click.
	/// </summary>
	private void OnNextViewEvent(GameObject Obj)
	{
		if(OnNextDirEvent != null)
		{
			OnNextDirEvent();
		}
		
		UIGroup.NextViewBtn.gameObject.SetActive(false);
	}
	
	private void OnSelectViewEvent(GameObject Obj)
	{
		UIEvent_Group.gameObject.SetActive(true);
		CommentValeShow(false);
		UIGroup.SelectViewBtn.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Bound to the one-int delegates of the event and package UIs; the three-argument overload
	/// below is a separate path that StartPackageEvent uses.
	/// </summary>
	private void OnSelectSlotEvent(int Slot)
	{
		if(OnDirSelectSlotEvent != null)
		{
			OnDirSelectSlotEvent(Slot);
		}
	}
	
	private void OnSelectUpPackageSlotEvent(int Slot)
	{
		if(OnUpPakcageSelectSlotEvent != null)
		{
			OnUpPakcageSelectSlotEvent(Slot);
		}
	}
	
	/// <summary>
	/// Reached when EventManager returns a shuffled event. The ID is stored even if the table has
	/// no entry for it, in which case no direction starts.
	/// </summary>
	private void OnActiveEvent(int EventID)
	{
		CurEventID = EventID;
		
		EventDataDesc Data = Singleton<GameManager>.Instance.EventTableManager.GetEventDataDesc(CurEventID);
		
		if(Data == null) 	 
		{
			return;
		}
		
		if(EventDirectionStartEventHandler != null) 	 
		{
			EventDirectionStartEventHandler(Data);
		}
	}
	
	/// <summary>
	/// Called once the event's direction has played: shows the event's story text, then
	/// EventNextShow(true) builds and opens the choice list.
	/// </summary>
	public void OnActiveEventDirectionEnd()
	{
		EventDataDesc Data = Singleton<GameManager>.Instance.EventTableManager.GetEventDataDesc(CurEventID);
		
		if(Data == null) 	 
		{
			return;
		}
		
		StoryUILabel(Data.DiscriptID);
		
		GroupNextShow(false);
		EventNextShow(true);
	}
	
	/// <summary>
	/// The Slot argument is ignored; subscribers receive the stored StartPackageID instead.
	/// </summary>
	private void OnChangeStateEvent(int Slot)
	{
		if(ChangeStateDirectionEventHandler != null) 	 
		{
			ChangeStateDirectionEventHandler(StartPackageID);
		}
	}
	
	private void OnResultOutEvent()
	{
		UIResult_Group.ResultUIShow(false);
		
		if(OnNextDirEvent != null)
		{
			OnNextDirEvent();
		}
	}
	
	/// <summary>
	/// Subscribers read SpendTime before the reset below clears it. The reset leaves the same idle
	/// values InitUIFactor sets.
	/// </summary>
	public void OnChangeStateDirectionEnd()
	{
		
		if(ChangeStateEventHandler != null)
		{
			ChangeStateEventHandler(SpendTime);
		}
		EventNextShow(false);

		GroupNextShow(true);
		
		CurEventID = -1;
		SpendTime = 0;
		StartPackageID= -1;
	}
	
	public void InitUIFactor()
	{
		CurEventID = -1;
		SpendTime =  0;
		StartPackageID = -1;
	}
	
	public void StoryUILabel(string Story)
	{
		if(CommentDirectionEventHandler != null) 	 
		{
			CommentDirectionEventHandler(true);
		}
		
		CommentValueString(Story);
	}
	
	public void EventRefreshList(List<int> List, bool Package = false)
	{
		UIEvent_Group.RefreshPackageList(List, Package);
		UIEvent_Group.CenterList();
	}
	
	/// <summary>
	/// List must not be empty, since its first entry chooses the path. A first PackageID of -1
	/// without ItemBuy opens the event choice dialog; anything else uses the package UI, and the
	/// event dialog is hidden only when this is not an item purchase.
	/// </summary>
	public void EventRefreshList(List<Dir_Data.SelectData> List, SequenceList Player = null, bool ItemBuy = false)
	{
		if(List[0].PackageID == -1 && !ItemBuy)
		{
			UIEvent_Group.RefreshDataList(List, CurEventID);
			SelectDlgShow(true);
		}
		else
		{
			UIPackageUI.gameObject.SetActive(true);
			UIPackageUI.RefreshDataList(List, !ItemBuy);
			UIPackageUI.PlayerSet(Player);
			if (!ItemBuy)
			{
				SelectDlgShow(false);
			}
		}
	}
	
	public void SelectDlgShow(bool show=false)
	{
		if(show)
		{
			// Showing always restarts from y = -800 and slides up to y = -455 over 0.3 seconds,
			// replacing any slide still running.
			UIEvent_Group.gameObject.transform.localPosition = new Vector3(0.0f,-800.0f,0.0f);
			
			TweenPosition Pos = UIEvent_Group.gameObject.GetComponent<TweenPosition>();
		
			if(Pos != null)
			{
				Destroy(Pos);
			}
			
			Pos = UIEvent_Group.gameObject.AddComponent<TweenPosition>();
			
			Pos.from = UIEvent_Group.gameObject.transform.localPosition; 
		    Pos.to = new Vector3(0.0f, -455.0f, 0.0f); 
		    Pos.duration = 0.3f;
			Pos.ignoreTimeScale = false;
			
			if(!UIEvent_Group.gameObject.activeSelf)
			{
				UIEvent_Group.gameObject.SetActive(true);
			}
			
		}
		else
		{
			UIEvent_Group.gameObject.transform.localPosition = new Vector3(0.0f,-800.0f,0.0f);
			UIEvent_Group.gameObject.SetActive(show);
		}
	}
	// 대화를 보여준다.
	public void DirResultShow(string Comment)
	{
		UIResult_Group.ResultComment(Comment);
		UIResult_Group.ResultUIShow(true);
	}
	
	private void OnGroupNextStateEvent()
	{
		if(EventStartEventHandler != null) 	 
		{
			EventStartEventHandler();
		}
	}
	
	/// <summary>
	/// Builds one choice per non-zero KindList entry. The slot index is the entry's position i, so
	/// when an entry is 0 or has no result row its slot is skipped and the slots left keep their
	/// positions.
	/// </summary>
	private void OnEventNextStateEvent()
	{
		GroupNextShow(false);
		EventNextShow(false);
		
		if(CurEventID == -1)
		{
			Debug.Log("Event가 없다.");
			return;
		}
		
		EventDataDesc Data = Singleton<GameManager>.Instance.EventTableManager.GetEventDataDesc(CurEventID);
		
		if(Data == null) 	 
		{
			return;
		}
		
		for(int i = 0; i < Data.KindList.Count; ++i)
		{
			if(Data.KindList[i] == 0) 	 
			{
				continue;
			}
			
			ResultTableDesc ResultData = Singleton<GameManager>.Instance.ResultTableManager.GetResultDataDesc(Data.KindList[i]);
			
			if(ResultData == null) 	 
			{
				continue;
			}
			
			UIEvent_Group.RefreshEvent(ResultData, i, ResultData.View);
		}
		UIEvent_Group.CenterList();
		EventUIShow(true);
	}
	
	/// <summary>
	/// An unknown PackageID returns before StartPackageID is set; otherwise the package's name goes
	/// in as SubName with slot 0.
	/// </summary>
	public void StartPackageEvent(int PackageID)
	{
		PackageDataDesc Data = Singleton<GameManager>.Instance.PackageTableManager.GetPackageDataDesc(PackageID);
				
		if(Data == null) 	 
		{
			return;
		}
		
		StartPackageID = PackageID;
		
		OnSelectSlotEvent(0, Data.PackageName, string.Empty);
	}
	
	
	/// <summary>
	/// With no probability data yet, the event list for SubName is built and the init state change
	/// starts. Otherwise the current event's result direction is started for Slot; it stops if
	/// there is no current event or no table row for it.
	/// </summary>
	private void OnSelectSlotEvent(int Slot, string SubName ,string StoryLabel)
	{
		UIEvent_Group.ClearEventDataList();
		
		if(CommentDirectionEventHandler != null) 	 
		{
			CommentDirectionEventHandler(false);
		}
		
		int Len = Singleton<EventManager>.Instance.ProbDataManager.Count;
		
		if(Len == 0)
		{
			Singleton<EventManager>.Instance.InitPackageEventList(SubName);
			
			if(InitStateChangeDirectionStartEventHandler != null) 	 
			{
				InitStateChangeDirectionStartEventHandler(SubName);
			}
		}
		else
		{
			if(CurEventID == -1)
			{
				return;
			}
	
			EventDataDesc Data = Singleton<GameManager>.Instance.EventTableManager.GetEventDataDesc(CurEventID);
	
			if(Data == null) 	 
			{
				return;
			}
			
			if(EventResultDirectionStartEventHandler != null) 	 
			{
				EventResultDirectionStartEventHandler(Data, Slot);
			}
		}
	}	
	
	public void ChangeCharInfo(int Index)
	{
		// The sprite is disabled around the name change and enabled after it. An Index outside 0
		// to 2 keeps the current sprite name.
		UIGroup.CharInfo.enabled = false;
		switch(Index)
		{
		case 0:
			UIGroup.CharInfo.spriteName = "State_Character";
			break;
		case 1:
			UIGroup.CharInfo.spriteName = "State_Character_H";
			break;
		case 2:
			UIGroup.CharInfo.spriteName = "State_Character_S";
			break;
		}
		UIGroup.CharInfo.enabled = true;
	}
	
	public void OnResultDirectionEnd(int Slot)
	{
		
	}
	
	public void GroupNextShow(bool show=false)
	{
	}
	
	public void EventNextShow(bool show=false)
	{
		if(show) {
			OnEventNextStateEvent();
		}
	}
	
	//씬 바꾸기전 이펙트 사용한다 
	public void SceneEffectLabel(string Name)
	{
		UIHelper.SetLabelText(UIGroup.EffectTitleLabel, Name);
		
		if(Singleton<GameManager>.Instance.JapanValue)
		{
			UIHelper.SetLabelText(UIGroup.TopTitleLabel, Name);
		}
	}
	
	/// <summary>
	/// Starts phase 1: the sprite jumps to the right-hand start point and slides left, while the
	/// alpha panel is reset to 0 and hidden until CallBackMoveStartEnd reveals it.
	/// </summary>
	public void SceneEffectOn()
	{
		UIGroup.EffectPanel.gameObject.SetActive(true);
		EffectEnd = false;
		UIGroup.EffectAlphaPanel.alpha = 0.0f;
		UIGroup.EffectMoveSpr.transform.localPosition = StartEffectPanelPos; 
		SceneSwitchUpdateValue = 1;
		
		UIGroup.EffectAlphaPanel.gameObject.SetActive(false);
	}
	
	public void CallBackMoveStartEnd()
	{
		UIGroup.EffectAlphaPanel.gameObject.SetActive(true);
	}
	
	/// <summary>
	/// Phase 2 is finished, so the panel hides and EffectEnd releases any ChangeEffectSceneDelay
	/// waiting on it.
	/// </summary>
	public void CallBackMoveEndEnd()
	{
		UIGroup.EffectPanel.gameObject.SetActive(false);
		
		EffectEnd = true;
	}
	
	/// <summary>
	/// Phase 2 starts from the centre whatever the sprite's position was, and slides to the
	/// left-hand end point.
	/// </summary>
	public void SceneEffectOff()
	{	
		EffectEnd = false;
		UIGroup.EffectMoveSpr.transform.localPosition = Vector3.zero;
		SceneSwitchUpdateValue = 2;
	}
	
	public void OnSceneZoomOutChangeEffectDir()
	{
		EffectEnd = false;
		// The panel's clip range z and w are set to 20 before it is shown. The coroutine hides it
		// again once EffectEnd turns true, which in this class happens when the alpha panel fades
		// in fully or when phase 2 ends.
		UIGroup.EffectPanel.mClipRange.z = 20.0f;
		UIGroup.EffectPanel.mClipRange.w = 20.0f;
		UIGroup.EffectPanel.gameObject.SetActive(true);
		
		StartCoroutine(ChangeEffectSceneDelay(()=>{
		UIGroup.EffectPanel.gameObject.SetActive(false);
			}));
	}
	
	private void UpdateSceneSwitchEffect()
	{
		if(SceneSwitchUpdateValue == 0) 	 
		{
			return;
		}
		
		switch(SceneSwitchUpdateValue)
		{
		case 1:
			Vector3 Position = UIGroup.EffectMoveSpr.transform.localPosition;
			// Moves 1000 units per second, so from the 2731 start in the Start example the centre
			// is reached in about 2.7 seconds. The position is clamped to exactly 0 so the next
			// phase always starts from the centre.
			Position.x -=  Time.deltaTime * 1000;
			
			if(Position.x <= 0.0f)
			{
				UIGroup.EffectMoveSpr.transform.localPosition = Vector3.zero;
				SceneSwitchUpdateValue = 0;
				CallBackMoveStartEnd();
			}
			else
			{
				UIGroup.EffectMoveSpr.transform.localPosition = Position; 
			}
			break;
			
		case 2:
			Position = UIGroup.EffectMoveSpr.transform.localPosition;
			Position.x -= Time.deltaTime * 1000;
			
			// Phase 2 snaps to the end point on the frame the slide passes it, then finishes
			// through CallBackMoveEndEnd.
			if(Position.x <= EndEffectPanelPos.x)
			{
				UIGroup.EffectMoveSpr.transform.localPosition = EndEffectPanelPos;
				SceneSwitchUpdateValue = 0;
				CallBackMoveEndEnd();
			}
			else
			{
				UIGroup.EffectMoveSpr.transform.localPosition = Position; 
			}
			break;	
		}
	}
	
	private void Update()
	{
		TitleUpdate();
		UpdateSceneSwitchEffect();
		
		if(UIGroup.EffectAlphaPanel.gameObject.activeSelf)
		{
			// Fades in at 1 alpha per second, about one second from 0. The clamp to exactly 1.0
			// stops the check above from passing again, so EffectEnd is set once per fade.
			if(UIGroup.EffectAlphaPanel.alpha != 1.0f)
			{
				UIGroup.EffectAlphaPanel.alpha += Time.deltaTime;
				
				if(UIGroup.EffectAlphaPanel.alpha >= 1.0f)
				{
					UIGroup.EffectAlphaPanel.alpha = 1.0f;
					EffectEnd = true;
				}
			}
		}
	}
	
	
	private void TitleUpdate()
	{
		if(!TitleAlpaUpdate) 	 
		{
			return;
		}
		
		// Fades at 1.5 alpha per second, so from full alpha it takes about 0.67 seconds. After
		// that the plane is clamped to 0 and deactivated, and the fade stops itself.
		UIGroup.TitlePlane.alpha -= Time.deltaTime * 1.5f;
		
		if(UIGroup.TitlePlane.alpha < 0.0f)
		{
			UIGroup.TitlePlane.alpha = 0.0f;
			TitleAlpaUpdate = false;
			UIGroup.TitlePlane.gameObject.SetActive(false);
		}
	}
	
	private void LifTimeUpdate(float DelayTime = 0.0f)
	{
	}
}
