/*
 * Runs the main play scene: login and account setup, the daily loop of groups, packages and
 * events, ads and rewards, the shop, and back-key handling. Awake wires authentication and patch
 * events, and GameInitData, once patching ends, subscribes every UI callback. Most actions post a
 * form through WebNetworkClient, parse the LitJson reply in a callback, and write the results into
 * GameManager.Instance and the UI groups. GameManager.Instance.CurInGameState decides which branch
 * each shared callback takes. DB_Data keeps the last event result between the server reply and the
 * message box confirm. Map and NPC prefabs are created once, then kept hidden in pools for reuse.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using LitJson;
using Toast.IAP;
using TapjoyUnity;
using GooglePlayGames;
using System.Text;

#pragma warning disable 219

/// <summary>
/// Handlers here lean on shared singletons (GameManager.Instance, ClientWebNetWork.Instance,
/// WebNetworkClient), so the order of calls matters more than any one method. The main loop runs
/// GroupStartEvent, GroupSceneStart, package selection, NetSitePackage, EventInfo, event selection,
/// NetNextGroup, EventResultDir, OnNextEvent, Rs_Result_Live or Rs_Result_Die, OnMsgBoxOkEvent, and
/// then GroupStartEvent again.
/// </summary>
public class GameScene : MonoBehaviour
{
	[Header("======[ Script Data ]======")]
	public DirManager SceneDirManager;
	public GameObject KOR_Title;
	public GameObject Jar_Title;
	public UILabel G_Plus_Label;
	public UILabel LoginLabel;
	public UILabel RewardLabel;

    [Header("======[ AdMob Scene ]======")]
    public GameObject PopUpScene;
    public GameObject AdsPopUp;

	[Header("============[ UI Manager ]============")]
	public InGameUI InGameUIGroups;
	public OptionUI OptionUIGroups;
	public SharedUI FaceBookSharedUIGroup;
	public TutorialUI TutorialUIGroup;

	[Header("============[ Tip ]============")]
	public TipUI TipUIGroup;
	/// <summary>
	/// Counts seconds only while ActiveAdFlag is false. Update resets it to zero when it reaches 60
	/// and re-arms the flag.
	/// </summary>
	public float ActiveAdTime = 0.0f;
	/// <summary>
	/// Counts seconds toward the next TipReload. OnTipChecker resets it to zero at 15 or more, so
	/// any overshoot past 15 is dropped, not carried over.
	/// </summary>
	public float ActiveTipTime = 0.0f;
    [Header("=====[ Vungle ]=====")]
    public bool ActiveAdFlag = true;
	/// <summary>
	/// The player model created by LoadCharData. Each call destroys the old model and sets this to
	/// the new one's SequenceList.
	/// </summary>
	protected SequenceList PlayerData;
	/// <summary>
	/// The NPC currently in use, taken from ResourcePoolNpcList by LoadNpcData. It can be null when
	/// no prefab exists for the requested id.
	/// </summary>
	protected SequenceList NpcData;
	/// <summary>
	/// The map package instance now shown, from ResourcePoolList. It stays null until LoadMapData
	/// finds or creates one, and CheckerPackageData and the slot-filling loops return early while
	/// it is null.
	/// </summary>
	protected PackageDataInfo CurPackageInfo;

	[Header("==========[ OneDayDir ]==========")]
	public OneDayEffectUI OnDayDirUI;

	[Header("==========[ ViewScene ]==========")]
	public ViewScene GameViewGroups;

	[Header("==========[ Dice Camera ]==========")]
	public Camera Dice_Camera;
	public RotDice Dice_Obj;

	private UnityEngine.Object InitSoundScript;

	/// <summary>
	/// Map packages keyed by stage type ("HOME", "COMPANY", and so on; "COMPANY_NIGHT" is stored
	/// under "COMPANY"). Entries are hidden and reused, never destroyed.
	/// </summary>
	public Dictionary<string, PackageDataInfo> ResourcePoolList = new Dictionary<string, PackageDataInfo>();
	/// <summary>
	/// NPC models keyed by npc id. LoadNpcData stores a request for -1 under id 0 when the pool is
	/// empty.
	/// </summary>
	public Dictionary<int, SequenceList> ResourcePoolNpcList = new Dictionary<int, SequenceList>();

	/// <summary>
	/// Each clip is added to GameManager.Instance.GameSoundManager once, inside the GameInitData
	/// callback.
	/// </summary>
	public List<AudioClip> CommonAudioClipList;

    [Header("======[ System ]======")]
    public int LvUpReward = 0;
    public int AddEventMoney = 0;

	/// <summary>
	/// Toggled by Rs_EventInfo. The first call after a reset only sets it, and the next call plays
	/// the start dialogue and clears it again.
	/// </summary>
	protected bool NextStep = false;
	/// <summary>
	/// The number of levels gained in the last start or live result (new level minus old). A value
	/// of 0 lets OnFadeInOutGroupDataSceneEffectShow start the group direction right away.
	/// </summary>
	protected int DirLvCount;
	/// <summary>
	/// SetMapData compares this object's name with the requested sound so that it only swaps tracks
	/// when the name differs. Day-end and death paths destroy it to stop the music.
	/// </summary>
	protected GameObject BgSound; /// BG 사운드
	protected GameObject EffectSound;
	public GameObject FingerObj;

	/// <summary>
	/// Options passed to Vungle.playAdWithOptions. GameInitData creates it with "incentivized" set
	/// to true, and the login callbacks later add "userTag", so those callbacks need GameInitData
	/// to have run first.
	/// </summary>
	protected Dictionary<string, object> Config;
	static Dictionary<string, int> config = null;

    protected ushort[] TeaKey = new ushort[2];

    /// <summary>
    /// Holds the last event or revival outcome. NetNextGroup, the revival handlers and the pass
    /// handler fill it, and OnNextEvent, OnMsgBoxOkEvent, Rs_Result_Die, NetSitePackage and
    /// GroupStartEvent read it. It lives for the whole scene, so fields a given reply does not set
    /// keep their older values.
    /// </summary>
    protected ResultData DB_Data = new ResultData();
    /// <summary>
    /// A flat record of server result fields. Every field is an int and defaults to 0.
    /// </summary>
    [Serializable]
    public class ResultData
    {
        public int HP_Value;
        public int Stress_Value;
        /// <summary>
        /// When HP_Value, Stress_Value and Prob_Value are all 0, OnNextEvent takes the live path,
        /// and NetNextGroup sets its DieValue flag.
        /// </summary>
        public int Prob_Value;
        public int Die_ID;
        public int ResultID;
        public int Event_ID;
        public int QuizValue;
        public int OneDayValue;
        public int NextGroupID;
        public int DEAD_Exp;
        /// <summary>
        /// Copied from the ADS_FLAG field of an event-select reply. AdRivialFinishEvent sends it
        /// back as VALUE, and Rs_Result_Die passes it to the message box.
        /// </summary>
        public int AdsFlag;
        /// <summary>
        /// Compared with DIE_STATE.INGAME_SAVE to route GroupStartEvent to a site event and to load
        /// the event character in NetSitePackage. RestartEvent sets it to 0.
        /// </summary>
        public int State;
        public int HP_Plus;
        public int HP_Mins;
        public int Stress_Plus;
        public int Stress_Minus;
        /// <summary>
        /// On the LIVE_TYPE dialogue end, this is added to the money shown. It is also passed to
        /// the restart confirm and to the one-day message data.
        /// </summary>
        public int RewardMoney;
        public int LiveGrade;
        public int EXP_PER;
        public int LV;
    }

	/// <summary>
	/// The handlers are attached before NetAuthChecker is called so that any event it raises
	/// reaches them. OnAuthCheckerEvent(null) then runs the saved-login check at once, and the
	/// language check sets JapanValue, which every localized string in this class branches on.
	/// </summary>
	void Awake()
	{
		// The network-wait indicator stays up until a login or patch callback lowers it.
		InGameUIGroups.NetDelaySprShow(true);
		// Patch completion leads to GameInitData, which subscribes the gameplay handlers. User
		// info leads to InitUserInfoEvent, which starts the first group.
		ClientWebNetWork.Instance.OnPatchStartEvent += GameInitData;
		ClientWebNetWork.Instance.OnInitUserInfoEvent += InitUserInfoEvent;
		ClientWebNetWork.Instance.NetAuthChecker();

		GameManager.Instance.InitNoticeEventHandler += OnInitFacebookCompleteEvent;
		GameManager.Instance.GoogleAuthCheckerEventHandler += OnAuthCheckerEvent;
        GameManager.Instance.AuthReadyEventHandler += OnFacebookLoginCompleteEvent;
		GameManager.Instance.OnTableLoadFailed += OnReLoadEvent;
		// Confirming the TABLE_RELOAD message raises this event, which leads back to
		// OnReloadTableEvent.
		InGameUIGroups.UISubMsgBox_Group.OnReloadTableEvent += OnReloadTableEvent;
        Debug.Log("[LANGUAGE] : " + Application.systemLanguage);
        // JapanValue is set only here and only to true. Any other system language keeps the Korean
        // strings.
        if (Application.systemLanguage.Equals(SystemLanguage.Japanese))
        {
            GameManager.Instance.JapanValue = true;
            // The ternary is evaluated just after JapanValue was set to true, so it always yields
            // the Japanese default nickname.
            GameManager.Instance.UserName = GameManager.Instance.JapanValue ? "家の中の" : "이부란";
        }


		// A null code makes OnAuthCheckerEvent use the saved PLAYERINFO if one exists. Otherwise
		// it shows the start group without logging in.
		OnAuthCheckerEvent(null);

        // Every finished Vungle ad is routed to RewardAdFinishEvent, which credits the accumulated
        // event reward only for completed views.
        Vungle.onAdFinishedEvent += RewardAdFinishEvent;
        if (GameManager.Instance.JapanValue)
        {
            KOR_Title.SetActive(false);
            Jar_Title.SetActive(true);
            UIHelper.SetLabelText(G_Plus_Label, "同期");
            UIHelper.SetLabelText(LoginLabel, "ログイン");
            UIHelper.SetLabelText(RewardLabel, "累積補償受ける");
        }
        else
        {
            // The Korean branch leaves RewardLabel at whatever text it already holds.
            KOR_Title.SetActive(true);
            Jar_Title.SetActive(false);
            UIHelper.SetLabelText(G_Plus_Label, "동기화");
            UIHelper.SetLabelText(LoginLabel, "로그인");
        }
		
	}
	/// <summary>
	/// Reached by confirming the TABLE_RELOAD message. The indicator is lowered only in the
	/// ReloadTableData completion callback.
	/// </summary>
	void OnReloadTableEvent()
	{
		InGameUIGroups.NetDelaySprShow(true);
		StartCoroutine(GameManager.ReloadTableData(
			() => 
			{
				InGameUIGroups.NetDelaySprShow(false);
			}
		));
	}
	/// <summary>
	/// Raised when table loading fails. It shows the TABLE_RELOAD message, and confirming that
	/// message starts OnReloadTableEvent, so repeated failures repeat this cycle.
	/// </summary>
	void OnReLoadEvent()
	{
		InGameUIGroups.NetDelaySprShow(false);
		string MsgStr = "게임 데이타 로드에 실패 하였습니다.\n재접속 합니다.~♡";
		if (GameManager.Instance.JapanValue)
		{
			MsgStr = "サーバーと接続が切れました。\n確認ボタンを押すと再接続します。";
		}
		InGameUIGroups.UISubMsgBox_Group.SetSubMsgTypeData(SharedData.SUB_MSG_TYPE.TABLE_RELOAD, -1, MsgStr);
		InGameUIGroups.UISubMsgBox_Group.SubMsgBoxShow(true);
		InGameUIGroups.UI_SubPopUp.SetActive(true);
	}
	/// <summary>
	/// Detaches this instance from the GameManager and Vungle events, whose sources outlive the
	/// scene, so that a destroyed GameScene is not called back.
	/// </summary>
	void OnDestroy()
	{
		GameManager.Instance.InitNoticeEventHandler -= OnInitFacebookCompleteEvent;
		GameManager.Instance.AuthReadyEventHandler -= OnFacebookLoginCompleteEvent;
		GameManager.Instance.GoogleAuthCheckerEventHandler -= OnAuthCheckerEvent;
        Vungle.onAdFinishedEvent -= RewardAdFinishEvent;
	}
	void OnInitFacebookCompleteEvent(bool Value)
	{
		InGameUIGroups.StartGroupShow(Value);
	}
	void OnFacebookLoginCompleteEvent(string ID, string Token)
	{
 
	}
    void OnEnable()
    {
       
        UnityEngine.Debug.Log("OnEnable");
    }
    void OnDisable()
    {

    }

    /// <summary>
    /// Credits a Tapjoy virtual-currency balance as gold. A nonzero balance is posted as MONEY to
    /// FREESHOP_UPDATE. The reply's DATA.MONEY is the new total, not an amount to add. After a
    /// successful reply, exactly the credited amount is spent with Tapjoy, so a later balance query
    /// no longer includes it.
    /// </summary>
    public void HandleGetCurrencyBalanceResponse(string currencyName, int balance)
    {
        // A zero balance has nothing to credit and sends no request.
        if (balance == 0)
        {
            return;
        }

		WWWForm Params = new WWWForm();
		Params.AddField("MONEY", balance);
		InGameUIGroups.NetDelaySprShow(true);
		StartCoroutine(
			Singleton<WebNetworkClient>.Instance.WebPostData(
				"FREESHOP_UPDATE",
				Params,
				(Data) =>
				{
					// Every WebPostData callback in this class treats an empty reply as a lost
					// connection. The indicator is lowered and the reconnect message is shown in
					// place of parsing.
					if (Data.Equals(string.Empty))
					{
						InGameUIGroups.NetDelaySprShow(false);

						string msg = "서버와 접속이 끊어졌습니다.\n확인 버튼을 누르면 재접속 합니다.";
						if (GameManager.Instance.JapanValue)
						{
							msg = "サーバーと接続が切れました。\n確認ボタンを押すと再接続します。";
						}
						InGameUIGroups.UISubMsgBox_Group.SetSubMsgTypeData(SharedData.SUB_MSG_TYPE.RECONNECT_MSG, -1, msg);
						InGameUIGroups.UISubMsgBox_Group.SubMsgBoxShow(true);
						InGameUIGroups.UI_SubPopUp.SetActive(true);
					}
					else
					{
						InGameUIGroups.NetDelaySprShow(false);
						JsonData jObject = JsonMapper.ToObject(Data);

						InGameUIGroups.NetDelaySprShow(false);

						JsonData Install_Data = jObject["DATA"];

						// The server's total replaces the displayed money. Nothing is added on the
						// client.
						int NetMoney = Convert.ToInt32(Install_Data["MONEY"].ToString());

						InGameUIGroups.UIUserState_Group.UpdateValue = false;
						InGameUIGroups.UIUserState_Group.SetUserMoenyValue(NetMoney);
						// The format "{0:n0}" adds group separators and no decimals, so a balance
						// of 12345 shows as "12,345" under a culture that uses commas.
						string value = string.Format("{0:n0}", balance);
						string _msg = "프리샵 보상으로\n골드 " + value + "을 받았습니다.";
						if (GameManager.Instance.JapanValue)
						{
							_msg = "FreeShop 補償に " + "\n" + "ゴールド " + value + "を受けました.";
						}
						InGameUIGroups.UISubMsgBox_Group.SetSubMsgTypeData(SharedData.SUB_MSG_TYPE.ERROR_MSG, -1, _msg);
						InGameUIGroups.UISubMsgBox_Group.SubMsgBoxShow(true);
						InGameUIGroups.UI_SubPopUp.SetActive(true);
						
                        // Runs only on the success path, after the server has credited the gold,
                        // so a failed request leaves the Tapjoy balance untouched.
                        Tapjoy.SpendCurrency(balance);

                        Debug.Log("C#: HandleGetCurrencyBalanceResponse: currencyName: " + currencyName + ", balance: " + balance);
					}
				}
			)
		);
    }

    /// <summary>
    /// A failed balance query is only logged. There is no retry.
    /// </summary>
    public void HandleGetCurrencyBalanceResponseFailure(string error)
    {
        Debug.Log("C#: HandleGetCurrencyBalanceResponseFailure: " + error);
    }

	private void Start()
	{
		// These handlers feed OnGetCurrencyBalanceResponse into HandleGetCurrencyBalanceResponse.
		Tapjoy.OnGetCurrencyBalanceResponse += HandleGetCurrencyBalanceResponse;
		Tapjoy.OnGetCurrencyBalanceResponseFailure += HandleGetCurrencyBalanceResponseFailure;
	}

    /// <summary>
    /// Updates the displayed money locally, without any server request. The current GameMoney is
    /// cast to int and Value is added, so 1000 plus a reward of 50 shows 1050.
    /// </summary>
    private void OnTapjoyRewardRequest(TJPlacement Place, TJActionRequest Request, string ID, int Value)
	{
        int NetMoney = (int)GameManager.Instance.GameMoney + Value;
        InGameUIGroups.UIUserState_Group.SetUserMoenyValue(NetMoney);


        Debug.Log("ID: " + ID + " Moeny : " + Value);
    }
    public void OnDisConnectEvent()
    {
    }

    /// 캐릭터 레벨업 리스폰스
    public void Rs_Level_Up(XProtocol Protocol)
    {
        // The `as` cast gives null for any other protocol type, so every Rs_ handler here ignores
        // packets that are not its own.
        rs_user_level_update Info = Protocol as rs_user_level_update;
        if (Info == null)
        {
            return;
        }
        GameManager.Instance.PlayerData.Level = Info.userlevel;
    }

	/// 패키지 리스트 갱신
	public void Rs_PackageListUpdate(XProtocol Protocol)
	{
		rs_package_refresh Info = Protocol as rs_package_refresh;
		if (Info == null)
		{
			return;
		}
		// A refresh for a group other than the character's current SelectCharID is dropped.
		if (Info.GroupID != (long)GameManager.Instance.PlayerData.SelectCharID)
		{
			return;
		}
		// Replaces the whole package list. Slot i of SelectDataList then mirrors package i, so
		// SelectDataList must have at least as many entries as the packet lists.
		GameManager.Instance.PlayerPackageList = new RS_ClientPacakge_Info(Info.PackageList);
		for (int i = 0; i < Info.PackageList.Count; ++i)
		{
			PackageDataDesc Desc = GameManager.Instance.PackageTableManager.GetPackageDataDesc((int)Info.PackageList[i].PackageID);
			// For a package id with no table row, that slot keeps its previous PackageID and
			// label.
			if (Desc == null)
			{
				continue;
			}
			SceneDirManager.DirectionData.SelectDataList[i].PackageID = (int)Info.PackageList[i].PackageID;
			SceneDirManager.DirectionData.SelectDataList[i].SelectString = Desc.Name;
		}

		// The package UI is redrawn only while it is visible. Otherwise the new slot data waits
		// for the next EventRefreshList.
		if (InGameUIGroups.UIPackageUI.gameObject.activeSelf)
		{
			InGameUIGroups.EventRefreshList(SceneDirManager.DirectionData.SelectDataList, PlayerData, false);
		}
	}

	/// 아이템 구매 리스폰스
	public void Rs_Item_Buy(XProtocol Protocol)
	{
		rs_buyitem Info = Protocol as rs_buyitem;
		if (Info == null)
		{
			return;
		}

		// Non-theme purchases only clear UpdateValue. No item is added and no message is shown.
		if (Info.Type != (int)SharedData.BUY_ITEM_TYPE.THEMA)
		{
			InGameUIGroups.UIUserState_Group.UpdateValue = false;
			return;
		}

		ItemData BuyItem;
		BuyItem.ItemIndex = (uint)Info.ItemIndex;
		// ItemData is compared by value, so a theme already owned is not added twice. The
		// reconfirm message at the end is still shown.
		if (GameManager.Instance.PlayerData.UserItemList.Find((ClientItemData temp) => { return temp.ItemData.Equals(BuyItem); }) == null)
		{
			GameManager.Instance.PlayerData.UserItemList.Add(new ClientItemData(BuyItem));
			InGameUIGroups.UIGroup.Shop_Groups.UIGroup.Item_List.RefreshItemGroup(Info.ItemIndex);

			if (SceneDirManager.DirectionData != null)
			{
				/// 새로운 이벤트 생성.
				int GroupID = (int)GameManager.Instance.PlayerData.SelectCharID;
				GroupDataDesc DataDesc = GameManager.Instance.GroupTableManager.GetGroupDataDesc(GroupID);
				ItemDataTableDesc Item = GameManager.Instance.ItemDataManager.GetItemDataDesc((int)BuyItem.ItemIndex);

				/// 테마를 갱신해야 하는 부분인가?
				if (!GameManager.Instance.CurInGameState.Equals(SharedData.INGAME_STATE.GROUP_TYPE))
				{
					return;
				}
				// The theme affects the open package list only when the item's Time matches the
				// current group's type and the package UI is visible.
				if (DataDesc.GroupType.ToString().Equals(Item.Time) && InGameUIGroups.UIPackageUI.gameObject.activeSelf)
				{
					if (GameManager.Instance.PlayerPackageList.PackageList != null)
					{
						ClientPackageInfo FindInfo = null;
						// The item's TargetLinkID names the package it unlocks. Marking that
						// package ActiveValue 1 before EventRefreshList lets the redraw include
						// it.
						FindInfo = GameManager.Instance.PlayerPackageList.PackageList.Find((ClientPackageInfo Temp) => { return Temp.PackageID == (uint)Item.TargetLinkID; });
						if (FindInfo != null)
						{
							FindInfo.ActiveValue = 1;
						}
					}
					InGameUIGroups.EventRefreshList(SceneDirManager.DirectionData.SelectDataList, PlayerData);
				}
			}
		}

		InGameUIGroups.UISubMsgBox_Group.SetSubMsgTypeData(SharedData.SUB_MSG_TYPE.ITEM_RECONFIRM_MSG, Info.ItemIndex);
		InGameUIGroups.UISubMsgBox_Group.SubMsgBoxShow(true);

		InGameUIGroups.UI_SubPopUp.SetActive(true);

	}

	/// 게임 팩터들 초기
	public void Rs_Update_GameFactor(XProtocol Protocol)
	{
		rs_update_gamefactor Info = Protocol as rs_update_gamefactor;
		if (Info == null)
		{
			return;
		}
		// All four values come from the same packet, so HP, stress, money and cash are refreshed
		// together.
		InGameUIGroups.UIUserState_Group.SetUserHPValue(Info.HP);
		InGameUIGroups.UIUserState_Group.SetUserStressValue(Info.Stress);
		InGameUIGroups.UIUserState_Group.SetUserMoenyValue(Info.gamemoney);
		InGameUIGroups.UIUserState_Group.SetUserCashValue(Info.cristalcount);
		InGameUIGroups.UIUserState_Group.UpdateValue = false;
	}

	/// HP 업데이트
	public void Rs_Update_HP(XProtocol Protocol)
	{
		rs_update_hp Info = Protocol as rs_update_hp;
		if (Info == null)
		{
			return;
		}
		if (SceneDirManager.DirectionData != null)
		{
			// The new HP is stored next to the value PlayerData held when the packet arrived,
			// giving the result screen both numbers.
			SceneDirManager.DirectionData.ResultList.HP = Info.HP;
			SceneDirManager.DirectionData.ResultList.PastHP = GameManager.Instance.PlayerData.HP_Value;
		}
		InGameUIGroups.UIUserState_Group.SetUserHPValue(Info.HP);
	}
	/// 스트레스 업데이트
	public void Rs_Update_Stress(XProtocol Protocol)
	{
		rs_update_stress Info = Protocol as rs_update_stress;
		if (Info == null)
		{
			return;
		}
		if (SceneDirManager.DirectionData != null)
		{
			// Same pattern as the HP update: the new stress sits beside the stress PlayerData held
			// on arrival.
			SceneDirManager.DirectionData.ResultList.Stress = Info.stress;
			SceneDirManager.DirectionData.ResultList.PastStress = GameManager.Instance.PlayerData.StressValue;
		}
		InGameUIGroups.UIUserState_Group.SetUserStressValue(Info.stress);
	}
	/// 행운 업데이트
	public void Rs_Update_Lucky(XProtocol Protocol)
	{
		rs_update_lucky Info = Protocol as rs_update_lucky;
		if (Info == null)
		{
			return;
		}
		if (SceneDirManager.DirectionData != null)
		{
			// Luck is stored only in the result list. No UI value changes.
			SceneDirManager.DirectionData.ResultList.Lucky = Info.lucky;
		}
	}
	/// 머니 업데이트
	public void Rs_Update_GameMoney(XProtocol Protocol)
	{
		rs_update_coin Info = Protocol as rs_update_coin;
		if (Info == null)
		{
			return;
		}
		InGameUIGroups.UIUserState_Group.SetUserMoenyValue(Info.coin);
	}
	/// 캐쉬 업데이트
	public void Rs_Update_Cash(XProtocol Protocol)
	{
		rs_update_gem Info = Protocol as rs_update_gem;
		if (Info == null)
		{
			return;
		}
		InGameUIGroups.UIUserState_Group.SetUserCashValue(Info.gem);
	}
	public void OnTalkAniChangeEvent()
	{
		SceneDirManager.TalkAniChange();
	}
	/// <summary>
	/// A named entry point that simply forwards to OnNextEvent, which settles live or death.
	/// </summary>
	public void ResultUIData()
	{
		OnNextEvent();
	}

	/// 선택지별 결과
	public void Rs_EventResult(XProtocol Protocol)
	{
		rs_event_result Info = Protocol as rs_event_result;

		if (Info == null)
		{
			return;
		}
		// Closes the choice dialog, then records which choice was made. The packet slot is 0-based
		// and SaveSelectSlot takes it 1-based.
		InGameUIGroups.SelectDlgShow(false);

		string EventComment = string.Empty;
		SceneDirManager.SaveSelectSlot((int)Info.Slot + 1);
		SceneDirManager.GetResultInfo(ref EventComment);

		InGameUIGroups.CommentValueString(EventComment);
		// Clearing PlayerPackageList switches OnDirSelectSlot from package confirmation to direct
		// event selection.
		GameManager.Instance.PlayerPackageList = null;
		InGameUIGroups.UIUserState_Group.UpdateValue = true;

		ResultTableDesc Desc = GameManager.Instance.ResultTableManager.GetResultDataDesc((int)Info.resultpackageid);

		if (Desc != null)
		{
			SceneDirManager.CurDirResultStringDataInit(Desc.DirDatID);
		}

		InGameUIGroups.MsgBoxSetData(true, -1, 0, -1, 0, -1, -1, true);
		// The money change shown in the message box is computed from GameMoney before the new
		// total is passed on. A result of 1200 against 1000 shows +200, and 900 shows -100.
		int Value = Info.Money - (int)GameManager.Instance.GameMoney;
		InGameUIGroups.UIMsgBox_Group.UpdateValue = false;
		InGameUIGroups.UIMsgBox_Group.EventInfo(Info.Hp, Info.Stress, Value);
		InGameUIGroups.UIUserState_Group.SetUserMoenyValue(Info.Money);

		// With no result line, or an empty one, the result settles at once through OnNextEvent.
		// Otherwise the line plays, and OnGroupStringDirEndEvent continues the result strings.
		Dir_Data.DirStringData Data = SceneDirManager.GetResulttString();
		if (Data == null)
		{
			ResultUIData();
			InGameUIGroups.UITalk_Group.TalkUIShow(false);

		}
		else
		{
			if (Data.StringValue.Equals(string.Empty))
			{
				ResultUIData();
				InGameUIGroups.UITalk_Group.TalkUIShow(false);
			}
			else
			{
				// Target true means the NPC speaks, so the NPC's NameID is used. Otherwise the
				// player's UserName is used.
				string CharIDName = (Data.Target == true) ? NpcData.NameID : GameManager.Instance.UserName;
				InGameUIGroups.UITalk_Group.TalkNameLable(CharIDName);
				InGameUIGroups.HomeGroupStart(Data.StringValue, Data.Target);
			}
		}
		// Set last. OnGroupStringDirEndEvent reads RESULT_TYPE to fetch the next result line, not
		// the next start line.
		GameManager.Instance.CurInGameState = SharedData.INGAME_STATE.RESULT_TYPE;
	}

	/// 게임시작
	public void Rs_GameStart(XProtocol Protocol)
	{
		rs_game_start Info = Protocol as rs_game_start;
		if (Info == null)
		{
			return;
		}

		// A new group is accepted only from RESULT_SUCC, the state reached after a result is
		// settled or a restart is handled.
		if (!GameManager.Instance.CurInGameState.Equals(SharedData.INGAME_STATE.RESULT_SUCC))
		{
			return;
		}
		GameManager.Instance.PlayerPackageList = null;
		GameManager.Instance.PlayerPackageList = new RS_ClientPacakge_Info(Info.PackageList);
		SceneDirManager.DirectionStart();

		GroupDataDesc Desc = GameManager.Instance.GroupTableManager.GetGroupDataDesc((int)Info.RPackageID);
		if (Desc == null)
		{
			return;
		}

		// MORNING groups use the fade-in path, which loads the map at once. Every other group type
		// uses the delayed scene effect.
		if (!Desc.GroupType.Equals(SharedData.PACKAGE_TYPE.MORNING))
		{
			OnGroupDataSceneEffectShow(Desc);
		}
		else
		{
			OnFadeInOutGroupDataSceneEffectShow(Desc);
			InGameUIGroups.FadeInOutSceneEffect();
		}
	}
	/// <summary>
	/// Loads the group's map right away (used for MORNING), fills the choice slots from
	/// PlayerPackageList, and enters GROUP_TYPE. It returns early when Temp is null or no map
	/// package loaded, and in that case it leaves the slots and the state unchanged.
	/// </summary>
	public void OnFadeInOutGroupDataSceneEffectShow(GroupDataDesc Temp)
	{
		// The character move starts before the null check, so it runs even when Temp is null.
		GameViewGroups.CharMoveDir();
		if (Temp != null)
		{
			SceneDirManager.DirectionData.StartComment = Temp.Discript;
			UIHelper.SetLabelText(InGameUIGroups.UIGroup.TopTitleLabel, Temp.Name);
			LoadMapData(Temp.StageType.ToString(), string.Empty);
		}
		else
		{
			return;
		}
		if (CurPackageInfo == null)
		{
			return;
		}

		// Expects PlayerPackageList to have been set by the caller. Slot i takes package i, and
		// ids without a table row leave that slot as it was.
		for (int i = 0; i < GameManager.Instance.PlayerPackageList.PackageList.Count; ++i)
		{
			PackageDataDesc Desc = GameManager.Instance.PackageTableManager.GetPackageDataDesc((int)GameManager.Instance.PlayerPackageList.PackageList[i].PackageID);
			if (Desc == null)
			{
				continue;
			}
			SceneDirManager.DirectionData.SelectDataList[i].PackageID = (int)GameManager.Instance.PlayerPackageList.PackageList[i].PackageID;
			SceneDirManager.DirectionData.SelectDataList[i].SelectString = Desc.Name;
		}
		SceneDirManager.DirectionData.StartComment = Temp.Discript;

		UIHelper.SetLabelText(InGameUIGroups.UIGroup.TopTitleLabel, Temp.Name);
		GameManager.Instance.CurInGameState = SharedData.INGAME_STATE.GROUP_TYPE;

		// The group direction starts only when no level was gained. OnLevelUpSubEndEvent also
		// calls GroupStartDirection.
		if (DirLvCount == 0)
		{
			GroupStartDirection();
		}
		InGameUIGroups.UIUserState_Group.ExpUpdateValue = true;
		InGameUIGroups.UIUserState_Group.UpdateValue = false;

	}

	/// <summary>
	/// Picks the value for the package's CheckerObject from the unstripped group type. HOME uses
	/// the caller's flag, COMPANY always passes true, COMPANY_NIGHT always passes false, and any
	/// other type does nothing.
	/// </summary>
	void CheckerPackageData(string Type, bool Checker = false)
	{
		if (CurPackageInfo == null)
		{
			return;
		}
		switch (Type)
		{
			case "HOME":
				CurPackageInfo.CheckerObject(Checker);
				break;
			case "COMPANY":
				CurPackageInfo.CheckerObject(true);
				break;
			case "COMPANY_NIGHT":
				CurPackageInfo.CheckerObject(false);
				break;
		}
	}

	/// <summary>
	/// Plays the scene-change effect in two chained delays. The first delay swaps the map and
	/// labels, and the second starts the talk. DirValue true is the day-end replay from
	/// OnMsgBoxOkEvent: it keeps the character's position, loads the map in its night form, skips
	/// the slot refill and state change, and plays the day-result line in place of the group
	/// direction.
	/// </summary>
	public void OnGroupDataSceneEffectShow(GroupDataDesc Temp, bool DirValue = false)
	{
		if (!DirValue)
		{
			GameViewGroups.CharPos();
		}
		InGameUIGroups.SceneEffectLabel(Temp.Name);
		InGameUIGroups.SceneEffectOn();
		StartCoroutine(
			InGameUIGroups.ChangeEffectSceneDelay
			(
			() =>
			{
				InGameUIGroups.TitleSprShow(false);
				// DirValue is passed as SunShine, so a HOME map loads with the night sound and the
				// dark background color.
				LoadMapData(Temp.StageType.ToString(), string.Empty, DirValue);
				InGameUIGroups.SceneEffectOff();
				InGameUIGroups.UIGroup.TitlePlane.gameObject.SetActive(false);
				SceneDirManager.DirectionData.StartComment = Temp.Discript;
				UIHelper.SetLabelText(InGameUIGroups.UIGroup.TopTitleLabel, Temp.Name);
				// This return ends only the first callback. With no map package, the second delay
				// is never started, so neither the group direction nor the day-result line plays.
				if (CurPackageInfo == null)
				{
					return;
				}
				if (!DirValue)
				{
					for (int i = 0; i < GameManager.Instance.PlayerPackageList.PackageList.Count; ++i)
					{
						PackageDataDesc Desc = GameManager.Instance.PackageTableManager.GetPackageDataDesc((int)GameManager.Instance.PlayerPackageList.PackageList[i].PackageID);
						if (Desc == null)
						{
							continue;
						}
						SceneDirManager.DirectionData.SelectDataList[i].PackageID = (int)GameManager.Instance.PlayerPackageList.PackageList[i].PackageID;
						SceneDirManager.DirectionData.SelectDataList[i].SelectString = Desc.Name;
					}
					GameManager.Instance.CurInGameState = SharedData.INGAME_STATE.GROUP_TYPE;
				}
				StartCoroutine
				(
					InGameUIGroups.ChangeEffectSceneDelay
					(
						() =>
						{
							InGameUIGroups.TitleSprShow(true);
							if (!DirValue)
							{
								GroupStartDirection();
							}
							else
							{
								InGameUIGroups.HomeGroupStart(GameManager.Instance.JapanValue ? "一日の結果は....." : "하루 결과는 .....", false);
							}
						}
					)
				);
			}
			)
		);


	}

	/// 선택지 끝나고 캐릭터에게 할 이야기가 없을 때 호출.. 단 대사 받듯이
	public void OnGroupStringDirEndEvent()
	{

		if (GameManager.Instance.CurInGameState.Equals(SharedData.INGAME_STATE.LIVE_TYPE))
		{
			InGameUIGroups.UIUserState_Group.UpdateValue = false;
			InGameUIGroups.UITalk_Group.TalkUIShow(false);

            // The reward is added only to the displayed value. With 1000 gold and a RewardMoney of
            // 300, the label shows 1300.
            if (DB_Data.RewardMoney != 0)
            {
                int Value = (int)GameManager.Instance.GameMoney + DB_Data.RewardMoney;
                InGameUIGroups.UIUserState_Group.SetUserMoenyValue(Value);
            }

			InGameUIGroups.UIMsgBox_Group.PlayerSet(PlayerData);
			InGameUIGroups.MsgBoxShow(true, true);
			InGameUIGroups.UI_PopUp.SetActive(true);
			TutorialUIGroup.SetTurtorialID(GameManager.Instance.TutorialNumber);
            // Destroying the background sound object stops the group music while the day-end box
            // is shown.
            if (BgSound != null)
            {
                Destroy(BgSound);
            }
		}
		else if (GameManager.Instance.CurInGameState.Equals(SharedData.INGAME_STATE.GROUP_TYPE))
		{
			SceneDirManager.ActiveSelectList();
			InGameUIGroups.UITalk_Group.TalkUIShow(false);
		}
		else if (GameManager.Instance.CurInGameState.Equals(SharedData.INGAME_STATE.EVENT_TYPE) || GameManager.Instance.CurInGameState.Equals(SharedData.INGAME_STATE.PACKAGE_TYPE) || GameManager.Instance.CurInGameState.Equals(SharedData.INGAME_STATE.RESULT_TYPE))
		{
			// RESULT_TYPE reads result strings and the other two states read start strings, so the
			// same handler walks either list one line per call.
			Dir_Data.DirStringData Data = (GameManager.Instance.CurInGameState.Equals(SharedData.INGAME_STATE.RESULT_TYPE)) ? SceneDirManager.GetResulttString() : SceneDirManager.GetStartString();
			if (Data == null)
			{
				if (GameManager.Instance.CurInGameState.Equals(SharedData.INGAME_STATE.RESULT_TYPE))
				{
					ResultUIData();
				}
				else
				{
					SceneDirManager.ActiveSelectList();
					PlayerData.SetSequenceAni(SharedData.ANISTATE.B_0, false);
				}
				InGameUIGroups.UITalk_Group.TalkUIShow(false);
			}
			else
			{
				if (Data.StringValue.Equals(string.Empty))
				{
					if (GameManager.Instance.CurInGameState.Equals(SharedData.INGAME_STATE.RESULT_TYPE))
					{
						ResultUIData();
					}
					else
					{
						SceneDirManager.ActiveSelectList();
						PlayerData.SetSequenceAni(SharedData.ANISTATE.B_0, false);
					}
					InGameUIGroups.UITalk_Group.TalkUIShow(false);
				}
				else
				{
					string CharIDName = (Data.Target == true) ? NpcData.NameID : GameManager.Instance.UserName;
					InGameUIGroups.UITalk_Group.TalkNameLable(CharIDName);
					InGameUIGroups.HomeGroupStart(Data.StringValue, Data.Target);
				}
			}
		}
	}
	/// 게임을 시작.
	public void Rs_InGameStart(XProtocol Protocol)
	{
		// Level data is applied before the popups close and GroupStartEvent is called, so the
		// group that follows already sees the new level.
		rs_ingame_start Info = Protocol as rs_ingame_start;
		if (Info == null)
		{
			return;
		}
		/// 레벨의 변경된 폭만큼 넘겨준다.
		DirLvCount = (int)(Info.Level - GameManager.Instance.PlayerData.Level);
		GameManager.Instance.PlayerData.Level = Info.Level; /// 레벨 갱신
		InGameUIGroups.UIUserState_Group.SetUserExpPersent(DirLvCount, (int)Info.Exp);
		GameManager.Instance.PlayerData.SelectCharID = (uint)Info.GroupID; /// 캐릭터가 다음에 나타나는 GroupID.

		InGameUIGroups.MsgBoxHide();
		InGameUIGroups.UI_PopUp.SetActive(false);

		InGameUIGroups.CommentValeShow(false);
		InGameUIGroups.SetLiveDay((int)Info.LiveDay);
		InGameUIGroups.UIMsgBox_Group.LiveDay(((int)Info.LiveDay).ToString());
		GroupStartEvent(false);

	}

	/// 이벤트 정보 받기.
	public void EventInfo(int EventID, List<int> SelectData)
	{

		GameManager.Instance.PlayerPackageList = null;
		EventDataDesc Desc = GameManager.Instance.EventTableManager.GetEventDataDesc(EventID);
		if (Desc != null)
		{
			// LoadNpcData sets NpcData to null when the id is neither pooled nor loadable, so the
			// later NpcData uses are guarded.
			LoadNpcData(Desc.NpcID);
		}

		if (Desc != null && NpcData != null)
		{

			NpcData.NameID = Desc.NpcName;
			NpcData.NpcName(Desc.NpcName);
		}

		SceneDirManager.DirectionStart(1, NpcData, PlayerData);
		SceneDirManager.DirectionData.EventID = EventID;
		LoadDir_Data();
		if (NpcData != null)
		{
			NpcData.gameObject.SetActive(true);
		}
		if (Desc != null)
		{
			InGameUIGroups.TitleSprShow(false);
			// The top title label is set only for Korean. The Japanese build keeps its current
			// title text.
			if (!GameManager.Instance.JapanValue)
			{
				UIHelper.SetLabelText(InGameUIGroups.UIGroup.TopTitleLabel, Desc.Name);
			}
			SceneDirManager.DirectionData.StartComment = Desc.Name;
			SceneDirManager.CurDirStartStringDataInit(Desc.DirDatID);
		}

		// SelectData.Count must not exceed SelectDataList. For each slot, the old PackageID is
		// moved to ResultSprAni and replaced by -1. The label comes from the result table, or is
		// "0" when the id has no row.
		for (int i = 0; i < SelectData.Count; ++i)
		{
			SceneDirManager.DirectionData.SelectDataList[i].ResultIndex = SelectData[i];
			ResultTableDesc Temp = GameManager.Instance.ResultTableManager.GetResultDataDesc(SelectData[i]);
			if (Temp == null)
			{
				SceneDirManager.DirectionData.SelectDataList[i].ResultSprAni = SceneDirManager.DirectionData.SelectDataList[i].PackageID;
				SceneDirManager.DirectionData.SelectDataList[i].PackageID = -1;
				SceneDirManager.DirectionData.SelectDataList[i].SelectString = "0";
			}
			else
			{
				SceneDirManager.DirectionData.SelectDataList[i].ResultSprAni = SceneDirManager.DirectionData.SelectDataList[i].PackageID;
				SceneDirManager.DirectionData.SelectDataList[i].PackageID = -1;
				SceneDirManager.DirectionData.SelectDataList[i].SelectString = Temp.Name;
			}
		}

		GameManager.Instance.CurInGameState = SharedData.INGAME_STATE.EVENT_TYPE;
	}
	/// <summary>
	/// Starts the move into a chosen package. The first delay loads that package type's map, places
	/// the NPC and player, and hides the package UI. The second moves the NPC and, if a start line
	/// exists, plays it after another 0.8 seconds; otherwise it opens the choice list.
	/// </summary>
	public void SelectPackage(int PackageID, int EventID, List<int> ID_List)
	{
		PackageDataDesc Desc = GameManager.Instance.PackageTableManager.GetPackageDataDesc(PackageID);
		if (Desc == null)
		{
			return;
		}
		InGameUIGroups.SelectDlgShow(false);
		InGameUIGroups.SceneEffectLabel(Desc.Name);
		InGameUIGroups.SceneEffectOn();

		StartCoroutine(
			InGameUIGroups.ChangeEffectSceneDelay(
			() =>
			{
				/// 리소스 SetGroupData
				string GroupType = Desc.PackageType.ToString();
				// An empty GroupType makes LoadMapData use the package type as the stage key.
				LoadMapData(string.Empty, string.Empty, false, GroupType);
				InGameUIGroups.SceneEffectOff();
				GameViewGroups.SetNpcStartPos();

                if (NpcData != null)
                {
                    NpcData.gameObject.SetActive(true);
                }
				GameViewGroups.AddPlayerGroup(PlayerData.gameObject);
				GameViewGroups.CharPos();
				InGameUIGroups.UIPackageUI.gameObject.SetActive(false);

				StartCoroutine(
				InGameUIGroups.ChangeEffectSceneDelay(
					() =>
					{
						GameViewGroups.NpcMoveDir();
						InGameUIGroups.TitleSprShow(true);
						InGameUIGroups.UIUserState_Group.UpdateValue = false;
						// The start strings come from EventInfo, which NetSitePackage schedules
						// 1.5 seconds after calling this method, so the two timers decide which
						// event's strings are read here.
						Dir_Data.DirStringData StringData = SceneDirManager.GetStartString();
						
						
						if (StringData == null)
						{
							SceneDirManager.ActiveSelectList();
							InGameUIGroups.UITalk_Group.TalkUIShow(false);
						}
						else
						{
							if (StringData.StringValue.Equals(string.Empty))
							{
								SceneDirManager.ActiveSelectList();
								InGameUIGroups.UITalk_Group.TalkUIShow(false);
							}
							else
							{
								StartCoroutine(
								ChangeSceneDelay(() =>
									{
										string Name = (StringData.Target == true) ? NpcData.NameID : GameManager.Instance.UserName;
										InGameUIGroups.UITalk_Group.TalkNameLable(Name);
										InGameUIGroups.HomeGroupStart(StringData.StringValue, StringData.Target);
									}, 
                                0.8f));
							}
						}
					}
				));


			}
		    ));
	}

	/// 이벤트 - 게임 오버 처리..
    private void Rs_Result_Die(XProtocol Protocol)
    {
        rs_result_die Info = Protocol as rs_result_die;
        if (Info == null)
        {
            return;
        }

        // The Die_ID and EventID from the packet go into the message box, so its confirm leads to
        // the restart prompt in OnMsgBoxOkEvent.
        InGameUIGroups.MsgBoxSetData(false, -1, 0, -1, 0, Info.Die_ID, Info.EventID);
        InGameUIGroups.MsgBoxShow(true, false);
        InGameUIGroups.UI_PopUp.SetActive(true);
        if (BgSound != null)
        {
            Destroy(BgSound);
        }
        Debug.Log(Info.Die_ID);
    }

	/// 이벤트 - 오늘도 살아 남음..
    private void Rs_Result_Live(XProtocol Protocol)
    {
        rs_result_live Info = Protocol as rs_result_live;
        if (Info == null)
        {
            return;
        }

        GameManager.Instance.PlayerData.SelectCharID = (uint)Info.NextGroupID; /// 캐릭터가 다음에 나타나는 GroupID.
        // Only a LiveDay of exactly 1 switches the state to LIVE_TYPE. Any other value keeps the
        // current state.
        if (Info.LiveDay == 1)
        {
            GameManager.Instance.CurInGameState = SharedData.INGAME_STATE.LIVE_TYPE;
        }

        InGameUIGroups.UIUserState_Group.UpdateValue = false;
        InGameUIGroups.MsgBoxShow(true, false);
        if (BgSound != null)
        {
            Destroy(BgSound);
        }

        InGameUIGroups.UITalk_Group.TalkUIShow(false);
        InGameUIGroups.UIMsgBox_Group.UpdateValue = true;
    }

	/// 이벤트 정보 받기 (패킷)
	private void Rs_EventInfo(XProtocol Protocol)
	{
		// The packet form of EventInfo. Here EventID is stored before DirectionStart, and slots
		// whose result id has no table row are skipped, not labeled "0". The NextStep toggle means
		// the start dialogue plays only on every second call.
		rs_event_info Info = Protocol as rs_event_info;
		if (Info == null)
		{
			return;
		}
		GameManager.Instance.PlayerPackageList = null;
		EventDataDesc Desc = GameManager.Instance.EventTableManager.GetEventDataDesc((int)Info.EventID);
		if (Desc != null)
		{
			LoadNpcData(Desc.NpcID);
		}
		if (Desc != null && NpcData != null)
		{
			NpcData.NameID = Desc.NpcName;
			NpcData.NpcName(Desc.NpcName);
		}

		SceneDirManager.DirectionData.EventID = (int)Info.EventID;
		SceneDirManager.DirectionStart(1, NpcData, PlayerData);
		LoadDir_Data();
		if (Desc != null)
		{
			InGameUIGroups.TitleSprShow(false);
			UIHelper.SetLabelText(InGameUIGroups.UIGroup.TopTitleLabel, Desc.Name);
			SceneDirManager.DirectionData.StartComment = Desc.Name;
			SceneDirManager.CurDirStartStringDataInit(Desc.DirDatID);
		}

		for (int i = 0; i < Info.SelectData.Length; ++i)
		{
			SceneDirManager.DirectionData.SelectDataList[i].ResultIndex = (int)Info.SelectData[i];
			ResultTableDesc Temp = GameManager.Instance.ResultTableManager.GetResultDataDesc((int)Info.SelectData[i]);
			if (Temp == null)
			{
				continue;
			}
			SceneDirManager.DirectionData.SelectDataList[i].PackageID = -1;
			SceneDirManager.DirectionData.SelectDataList[i].SelectString = Temp.Name;
		}

		// The first call only arms NextStep. The next call plays the opening line, or opens
		// choices when none exists, and then clears the flag.
		if (!NextStep)
		{
			NextStep = true;
		}
		else
		{
			Dir_Data.DirStringData Data = SceneDirManager.GetStartString();
			if (Data == null)
			{
				SceneDirManager.ActiveSelectList();
				PlayerData.SetSequenceAni(SharedData.ANISTATE.B_0, false);
				InGameUIGroups.UITalk_Group.TalkUIShow(false);
			}
			else if (Data.StringValue.Equals(string.Empty))
			{
				SceneDirManager.ActiveSelectList();
				PlayerData.SetSequenceAni(SharedData.ANISTATE.B_0, false);
				InGameUIGroups.UITalk_Group.TalkUIShow(false);
			}
			else
			{
				string CharIDName = Data.Target ? NpcData.NameID : GameManager.Instance.UserName;
				InGameUIGroups.UITalk_Group.TalkNameLable(CharIDName);
				InGameUIGroups.HomeGroupStart(Data.StringValue, Data.Target);
			}
			NextStep = false;
		}
		GameManager.Instance.CurInGameState = SharedData.INGAME_STATE.EVENT_TYPE;
	}

	/// <summary>
	/// Without DirectionData there is nothing to attach, so the view group is left unchanged.
	/// </summary>
	private void LoadDir_Data()
	{
		if (SceneDirManager.DirectionData == null)
		{
			return;
		}
		GameViewGroups.AddDir_DataGroup(SceneDirManager.DirectionData.gameObject);
	}

	private void OnResultDirectionEnd()
	{
	}

	/// 게임 초기화 (패치 완료 후)
	private void GameInitData()
	{
		// Runs once patching has finished. Everything inside the InitCoroutine callback depends on
		// DirectionData: when it is null, no handler is subscribed and the scene stays idle. Each
		// run subscribes every handler again, so this must run only once per scene.
		InGameUIGroups.NetDelaySprShow(true);
		StartCoroutine(GameManager.InitCoroutine(
			() =>
			{
				if (SceneDirManager.DirectionData == null)
				{
					return;
				}
				// The shared clips are registered before any background or effect sound is
				// requested.
				foreach (AudioClip Clip in CommonAudioClipList)
				{
					GameManager.Instance.GameSoundManager.AddSoundSource(Clip);
				}
				InGameUIGroups.InitUIGroup();
				InGameUIGroups.OnStartEvent += OnGameStartEvent;
				SceneDirManager.OnSelectCommentEvent += OnEventSelectString;
				SceneDirManager.OnStartCommentEvent += OnEventStartStriing;
				SceneDirManager.OnDirDataEvent += OnDirDataEnd;
				SceneDirManager.OnSprNumberEvent += OnCharSprNumber;
				InGameUIGroups.OnDirSelectSlotEvent += OnDirSelectSlot;
				InGameUIGroups.OnUpPakcageSelectSlotEvent += OnUpPackageSelectSlot;
				InGameUIGroups.OnCameraShakeEventHandler += OnCameraShakeEvent;
				InGameUIGroups.OnNextDirEvent += OnNextEvent;
				InGameUIGroups.ResultDirectionEnd += OnResultDirectionEnd;
				InGameUIGroups.OnFadeInEndEvent += OnFadeOutEvent;
				InGameUIGroups.MsgBoxOkEventHandler += OnMsgBoxOkEvent;
				InGameUIGroups.OnStringDirEndEvent += OnGroupStringDirEndEvent;
				InGameUIGroups.OnTalkAniChangeEvent += OnTalkAniChangeEvent;
				InGameUIGroups.DayRewardEventHandler += OnRewardMoneyEvent;
				InGameUIGroups.GuestLoginEventHandler += OnGuestLoginEvent;
				InGameUIGroups.OnDiaryQuestNoticeEvent += OnDairyQuestNotice;
				InGameUIGroups.OnAchievementNoticeEvent += OnDairyAchievementNotice;
				InGameUIGroups.OnQuestRewardEventHandler += OnQuestRewardSubEvent;
				InGameUIGroups.UIUserState_Group.OnOptionEventHandler += OnOptionShowEvent;
				InGameUIGroups.UISubMsgBox_Group.OnRestartEventHandler += RestartEvent;
				InGameUIGroups.UISubMsgBox_Group.OnBuyItemEventHandler += OnBuyItemEvent;
				InGameUIGroups.UISubMsgBox_Group.OnPackageEventHandler += OnSelectPackageEvent;
				InGameUIGroups.UISubMsgBox_Group.OnUpPackagePerEventHandler += OnPackageUpEvent;
				InGameUIGroups.UISubMsgBox_Group.OnUserPassEventHandler += OnSendPassEvent;
				InGameUIGroups.UISubMsgBox_Group.OnLevelOkEvent += OnLevelUpSubEndEvent;
				InGameUIGroups.UISubMsgBox_Group.OnRankOkEvent += OnRankUpSubEndEvent;
				InGameUIGroups.UISubMsgBox_Group.OnRevivalEventHandler += OnAdsRevivalSend;
				InGameUIGroups.UISubMsgBox_Group.OneDayRewardEventHandler += OneDayRewardSend;
				InGameUIGroups.UISubMsgBox_Group.OnGameUpdateEventHandler += OnUpdateEvent;
				InGameUIGroups.UISubMsgBox_Group.OnQuestRewardEventHandler += OnQuestRewardSendEvent;
				InGameUIGroups.UISubMsgBox_Group.OnReconnectEventHandler += OnReconncetServerEvent;
				InGameUIGroups.UISubMsgBox_Group.OnNetReconnectEventHandler += OnReconnectOKEvent;
				InGameUIGroups.UISubMsgBox_Group.OnDayRewardEventHandler += OnDayRewardOkEvent;
				InGameUIGroups.UISubMsgBox_Group.AutoLoginEventHandler += OnAutoLoginStarEvent;
				OptionUIGroups.OnCloseEventHandler += OnCloseOptionEvent;
				OptionUIGroups.OnCouponEventHandler += OnCouponResult;
				InGameUIGroups.UIMsgBox_Group.OnRevivalEventHandler += OnRevivalEventHandler;
				InGameUIGroups.UIMsgBox_Group.OnRewardEventHandler += OnRewardEventHandler;
				InGameUIGroups.UIMsgBox_Group.OnShareUIShowEventHandler += OnSharedUIShowEvent;
				InGameUIGroups.OnPassSendEvent += OnPassSendEvent;
				InGameUIGroups.UIUserState_Group.OnLvUpEvent += OnLvUpEvent;
				FaceBookSharedUIGroup.OnSharedEventHandler += OnFeedSharedEvent;
				FaceBookSharedUIGroup.OnCloseWndEventHandler += OnShareUICloseEvent;
				FaceBookSharedUIGroup.OnCaptureEndEventHandler += OnCaptureLoadEndEvent;
				// Both tutorial choice events go to OnDirSelectSlot, the same handler as real slot
				// clicks, so tutorial choices follow the normal package or event path.
				TutorialUIGroup.PackageSelectEventHandler += OnDirSelectSlot;
				TutorialUIGroup.EventSlectEventHandler += OnDirSelectSlot;
				TutorialUIGroup.OnPassEventHandler += OnPassSendEvent;
				TutorialUIGroup.OnRevivalEventHandler += OnRevivalEventHandler;
				TutorialUIGroup.OnLiveOkEventHandler += TutorialLiveOk;
				OnDayDirUI.OnRotEffectEndEvent += OnDayDirEndEvent;
				SceneDirManager.InitDirManagerData();
				OptionUIGroups.InGameOptionData();
				InGameUIGroups.UIMsgBox_Group.MsgInitData();
				GameManager.Instance.CameraSet();
				// Created only once. The login callbacks later add "userTag" to the same
				// dictionary.
				if (Config == null)
				{
					Config = new Dictionary<string, object>();
					Config["incentivized"] = true;
				}
				GameManager.Instance.GameSoundManager.BackGroundSoundPlay("bgm_start", false, ref BgSound, 0.4f);
				InGameUIGroups.NetDelaySprShow(false);
				// When a session already exists, the start group is shown without waiting for a
				// new login.
				if (GameManager.FacebookIsLogIn())
				{
					InGameUIGroups.StartGroupShow(true);
				}
			}, null));
	}

	private void OnCameraShakeEvent()
	{
	}

	/// 자동 로그인 (신규 아이디)
	private void OnAutoLoginStarEvent()
	{
		WWWForm Params = new WWWForm();
		Params.AddField("NICKNAME", GameManager.Instance.JapanValue ? "家の中の" : "이부란");
		Params.AddField("CONNECT_MODEL", SystemInfo.deviceUniqueIdentifier);
		InGameUIGroups.NetDelaySprShow(true);
		StartCoroutine(
			Singleton<WebNetworkClient>.Instance.WebPostData(
				"AUTO_LOGIN",
				Params,
				(Data) =>
				{
					if (Data.Equals(string.Empty))
					{
						InGameUIGroups.NetDelaySprShow(false);
						return;
					}
					JsonData jObject = JsonMapper.ToObject(Data);
					InGameUIGroups.NetDelaySprShow(false);
					JsonData Install_Data = jObject["DATA"];
					int UserID = Convert.ToInt32(Install_Data["ID"].ToString());
					// Config is created by GameInitData, so this callback needs that method to
					// have run already.
					Config["userTag"] = UserID.ToString();
					// The purchase library gets the user id only on Android and iPhone players.
					if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
					{
						InAppPurchase.RegisterUserId(UserID.ToString());
					}
					GameManager.Instance.SavePlayerData.SetValue("ID", UserID);
					GameManager.Instance.SavePlayerData.SetValue("NICKNAME", GameManager.Instance.JapanValue ? "家の中の" : "이부란");
					GameManager.Instance.SavePlayerData.SetValue("CODE", "AUTOLOGIN");
					// -1 is the "no character effect" value that OnCharEffectItemEvent and
					// LoadCharData check for.
					GameManager.Instance.SavePlayerData.SetValue("ADD_EFFECT", -1);
					OptionUIGroups.ID_Setting(UserID.ToString());
					GameManager.GameSaveData();
					Singleton<ClientWebNetWork>.Instance.UserGroupRequest();
				}
			));
	}

	/// <summary>
	/// Only asks the player to confirm a guest login. The AUTO_LOGIN_MSG confirm is what leads on
	/// to account creation.
	/// </summary>
	private void OnGuestLoginEvent()
	{
		string msg = "기존의 아이디를 가지고 계신 분은 \n[동기화]버튼을 통해 접속해주세요. \n새로운 아이디로 접속하시겠습니까?";
		if (GameManager.Instance.JapanValue)
		{
			msg = "既存のIDを持っていらっしゃる方は \n[同期化]ボタンを使って接続してください。";
		}
		InGameUIGroups.UISubMsgBox_Group.SetSubMsgTypeData(SharedData.SUB_MSG_TYPE.AUTO_LOGIN_MSG, -1, msg);
		InGameUIGroups.UISubMsgBox_Group.SubMsgBoxShow(true);
		InGameUIGroups.UI_SubPopUp.SetActive(true);
		InGameUIGroups.NetDelaySprShow(false);
	}

	private void OnRewardMoneyEvent()
	{
		// Nothing is offered when no accumulated event money is pending.
		if (GameManager.Instance.AddEventMoney == 0)
		{
			return;
		}
		InGameUIGroups.UISubMsgBox_Group.SetSubMsgTypeData(SharedData.SUB_MSG_TYPE.DAY_REWARD_EVENTMSG, GameManager.Instance.AddEventMoney);
		InGameUIGroups.UISubMsgBox_Group.SubMsgBoxShow(true);
		InGameUIGroups.UI_SubPopUp.SetActive(true);
	}

	/// <summary>
	/// Starts a Vungle ad only when one is available. Its completion reaches RewardAdFinishEvent
	/// through the handler added in Awake, and with no ad ready nothing happens.
	/// </summary>
	private void OnDayRewardOkEvent()
	{
		if (Vungle.isAdvertAvailable())
		{
			Vungle.playAdWithOptions(Config);
		}
	}

	/// 누적 이벤트 보상 광고 종료
	private void RewardAdFinishEvent(AdFinishedEventArgs args)
	{
		if (!args.IsCompletedView)
		{
			return;
		}
		WWWForm Params = new WWWForm();
		Params.AddField("QUEST_ID", 0);
		InGameUIGroups.NetDelaySprShow(true);
		StartCoroutine(
			Singleton<WebNetworkClient>.Instance.WebPostData(
				"EVENT_ADDREWARD",
				Params,
				(Data) =>
				{
					if (Data.Equals(string.Empty))
					{
						InGameUIGroups.NetDelaySprShow(false);

						string msg = "서버와 접속이 끊어졌습니다.\n확인 버튼을 누르면 재접속 합니다.";
						if (GameManager.Instance.JapanValue)
						{
							msg = "サーバーと接続が切れました。\n確認ボタンを押すと再接続します。";
						}
						InGameUIGroups.UISubMsgBox_Group.SetSubMsgTypeData(SharedData.SUB_MSG_TYPE.RECONNECT_MSG, -1, msg);
						InGameUIGroups.UISubMsgBox_Group.SubMsgBoxShow(true);
						InGameUIGroups.UI_SubPopUp.SetActive(true);
						return;
					}
					InGameUIGroups.NetDelaySprShow(false);
					JsonData jObject = JsonMapper.ToObject(Data);
					InGameUIGroups.NetDelaySprShow(false);
					JsonData Install_Data = jObject["DATA"];
					// Both values are parsed as float, then truncated, so "1500.0" gives 1500.
					int Money = (int)(float.Parse(Install_Data["MONEY"].ToString()));
					int Reward = (int)(float.Parse(Install_Data["REWARD"].ToString()));
					InGameUIGroups.UIUserState_Group.UpdateValue = false;
					InGameUIGroups.UIUserState_Group.SetUserMoenyValue(Money);
					if (Reward != 0)
					{
						string value = string.Format("{0:n0}", Reward);
						string _msg = "누적 이벤트 보상으로\n골드 " + value + "을 받았습니다.";
						if (GameManager.Instance.JapanValue)
						{
							_msg = "累積イベント補償に \nゴールド " + value + "を受けました.";
						}
						InGameUIGroups.UISubMsgBox_Group.SetSubMsgTypeData(SharedData.SUB_MSG_TYPE.ERROR_MSG, -1, _msg);
						InGameUIGroups.UISubMsgBox_Group.SubMsgBoxShow(true);
						InGameUIGroups.UI_SubPopUp.SetActive(true);
						// A granted reward clears the pending amount, so OnRewardMoneyEvent will
						// not offer it again until GAME_START sets a new value.
						GameManager.Instance.AddEventMoney = 0;
						InGameUIGroups.SetDayReward();
					}
				}
			));
	}

	private void OnReconncetServerEvent()
	{
		// With Groupstart true, a successful refresh runs GroupStartEvent again.
		ReConnectSend(true, false);
	}

	private void OnReconnectOKEvent()
	{
		// A plain refresh that restarts nothing.
		ReConnectSend(false, false);
	}

	private void OnUpdateEvent()
	{
		InGameUIGroups.UI_SubPopUp.SetActive(true);
		Application.OpenURL("market://details?id=com.example.game");
	}

	/// 백키 처리
	private void OnBackKeyEvent()
	{
		if (!Input.GetKeyUp(KeyCode.Escape))
		{
			return;
		}
		if (OptionUIGroups.gameObject.activeSelf)
		{
			OptionUIGroups.DlgShow(false);
			if (!InGameUIGroups.UIMsgBox_Group.gameObject.activeSelf)
			{
				InGameUIGroups.UI_PopUp.SetActive(false);
			}
			return;
		}
		if (InGameUIGroups.UISubMsgBox_Group.gameObject.activeSelf)
		{
			// The quit and update messages ignore the back key, so they can only be closed by
			// their own buttons.
			if (InGameUIGroups.UISubMsgBox_Group.CurMsgType.Equals(SharedData.SUB_MSG_TYPE.APP_QUIT) || InGameUIGroups.UISubMsgBox_Group.CurMsgType.Equals(SharedData.SUB_MSG_TYPE.UPDATE_MSG))
			{
				return;
			}
			InGameUIGroups.UISubMsgBox_Group.SubMsgBoxShow(false);
			InGameUIGroups.UI_SubPopUp.SetActive(false);
			return;
		}
		if (!InGameUIGroups.UIGroup.Shop_Groups.gameObject.activeSelf)
		{
			// The ad check runs before the quit prompt, so an ad can appear while the quit
			// question is on screen.
			if (GameManager.Instance.TutorialNumber >= 10 && ActiveAdFlag)
			{
				GameManager.Instance.ShowAdMobDlg();
				ActiveAdFlag = false;
			}
			string msg = "'이불밖은 위험해'를\n종료 하시겠습니까?";
			if (GameManager.Instance.JapanValue)
			{
				msg = "'家の外は危ないよ' \n終了しますか？";
			}
			InGameUIGroups.UISubMsgBox_Group.SetSubMsgTypeData(SharedData.SUB_MSG_TYPE.TWOBTN_APP_QUIT, -1, msg);
			InGameUIGroups.UISubMsgBox_Group.SubMsgBoxShow(true);
			InGameUIGroups.UI_SubPopUp.SetActive(true);
		}
		else
		{
			InGameUIGroups.UIGroup.Shop_Groups.OnBackKeyEvent();
		}
	}

	/// <summary>
	/// Adds each frame's delta time and reloads the tip at 15 seconds, roughly 900 frames at 60
	/// fps.
	/// </summary>
	public void OnTipChecker()
	{
		ActiveTipTime += Time.deltaTime;
		if (ActiveTipTime >= 15.0f)
		{
			TipUIGroup.TipReload();
			ActiveTipTime = 0.0f;
		}
	}

	public void Update()
	{
		OnTipChecker();
		OnBackKeyEvent();
		// While ActiveAdFlag is true the cooldown does not advance. After an ad clears the flag,
		// 60 seconds of frames re-arm it.
		if (ActiveAdFlag)
		{
			return;
		}
		ActiveAdTime += Time.deltaTime;
		if (ActiveAdTime >= 60.0f)
		{
			ActiveAdFlag = true;
			ActiveAdTime = 0.0f;
		}
	}

	private void OnQuestRewardSubEvent(int QuestID)
	{
		// Only shows a confirmation. The quest reward request itself is sent by
		// OnQuestRewardSendEvent.
		InGameUIGroups.UISubMsgBox_Group.SetSubMsgTypeData(SharedData.SUB_MSG_TYPE.QUEST_MSG, QuestID);
		InGameUIGroups.UISubMsgBox_Group.SubMsgBoxShow(true);
		InGameUIGroups.UI_SubPopUp.SetActive(true);
	}

	/// 퀘스트 보상 받기
	private void OnQuestRewardSendEvent(int QuestID)
	{
		WWWForm Params = new WWWForm();
		Params.AddField("QUEST_ID", QuestID);
		InGameUIGroups.NetDelaySprShow(true);
		StartCoroutine(
			Singleton<WebNetworkClient>.Instance.WebPostData(
				"QUEST_REWARD",
				Params,
				(Data) =>
				{
					if (Data.Equals(string.Empty))
					{
						InGameUIGroups.NetDelaySprShow(false);

						string msg = "서버와 접속이 끊어졌습니다.\n확인 버튼을 누르면 재접속 합니다.";
						if (GameManager.Instance.JapanValue)
						{
							msg = "サーバーと接続が切れました。\n確認ボタンを押すと再接続します。";
						}
						InGameUIGroups.UISubMsgBox_Group.SetSubMsgTypeData(SharedData.SUB_MSG_TYPE.RECONNECT_MSG, -1, msg);
						InGameUIGroups.UISubMsgBox_Group.SubMsgBoxShow(true);
						InGameUIGroups.UI_SubPopUp.SetActive(true);
						return;
					}
					InGameUIGroups.NetDelaySprShow(false);
					JsonData jObject = JsonMapper.ToObject(Data);
					InGameUIGroups.NetDelaySprShow(false);
					JsonData Install_Data = jObject["DATA"];
					int ChangeID = Convert.ToInt32(jObject["CHANGEID"].ToString());
					// Only the first entry matching QuestID is renamed. If no entry matches, the
					// list stays as it was and only the UI refresh uses the ids.
					ClientQuestData Quest = GameManager.Instance.PlayerData.UserQuestList.Find((ClientQuestData Temp) => { return Temp.QuestData == QuestID; });
					if (Quest != null)
					{
						Quest.QuestData = ChangeID;
					}
					GameManager.Instance.PlayerData.QuestLiveCount = Convert.ToInt32(Install_Data["LIVECOUNT"].ToString());
					GameManager.Instance.PlayerData.QuestStarCount = Convert.ToInt32(Install_Data["STARCOUNT"].ToString());
					GameManager.Instance.PlayerData.QuestDeadCount = Convert.ToInt32(Install_Data["DEADCOUNT"].ToString());
					GameManager.Instance.PlayerData.QuestEventCount = Convert.ToInt32(Install_Data["EVENTCOUNT"].ToString());
					GameManager.Instance.PlayerData.QuestRewardCount = Convert.ToInt32(Install_Data["REWARDCOUNT"].ToString());
					int GameMoney = Convert.ToInt32(Install_Data["GAMEMONEY"].ToString());
					InGameUIGroups.UIUserState_Group.UpdateValue = false;
					InGameUIGroups.UIUserState_Group.SetUserMoenyValue(GameMoney);
					InGameUIGroups.UIGroup.Shop_Groups.UIGroup.QuestUIList.RefreshQuestData(QuestID, ChangeID);
					if (GameManager.CheckQuestList(GameManager.Instance.PlayerData.UserQuestList))
					{
						GameManager.Instance.QuestNewValue = true;
					}
					else
					{
						GameManager.Instance.QuestNewValue = false;
					}
				}
			));
	}

	private void OnDairyQuestNotice()
	{
	}

	/// <summary>
	/// Shows a fixed "update in progress" notice, with no request.
	/// </summary>
	private void OnDairyAchievementNotice()
	{
		string msg = "업데이트중입니다 \n조금만 기다려 주세요~♡";
		if (GameManager.Instance.JapanValue)
		{
			msg = "アップデート準備中。~♡";
		}
		InGameUIGroups.UISubMsgBox_Group.SetSubMsgTypeData(SharedData.SUB_MSG_TYPE.ERROR_MSG, -1, msg);
		InGameUIGroups.UISubMsgBox_Group.SubMsgBoxShow(true);
		InGameUIGroups.UI_SubPopUp.SetActive(true);
	}

	private void OnCaptureLoadEndEvent()
	{
		InGameUIGroups.UI_SubPopUp.SetActive(true);
	}

	private void OnShareUICloseEvent()
	{
		FaceBookSharedUIGroup.SharedUIShow(false, false);
		InGameUIGroups.UI_SubPopUp.SetActive(false);
	}

	private void OnSharedUIShowEvent()
	{
		FaceBookSharedUIGroup.SharedUIShow(true, false);
	}

	private void OnFeedSharedEvent(object Result)
	{
	}

	/// <summary>
	/// Closes the share window and shows the same "update in progress" notice; nothing is shared.
	/// </summary>
	private void OnFeedSharedEvent()
	{
		FaceBookSharedUIGroup.SharedUIShow(false, false);
		InGameUIGroups.UI_SubPopUp.SetActive(false);
		string msg = "업데이트중입니다 \n조금만 기다려 주세요~♡";
		if (GameManager.Instance.JapanValue)
		{
			msg = "アップデート準備中。~♡";
		}
		InGameUIGroups.UISubMsgBox_Group.SetSubMsgTypeData(SharedData.SUB_MSG_TYPE.ERROR_MSG, -1, msg);
		InGameUIGroups.UISubMsgBox_Group.SubMsgBoxShow(true);
		InGameUIGroups.UI_SubPopUp.SetActive(true);
	}

	/// 쿠폰 입력
	private void OnCouponResult(string StringValue)
	{
		WWWForm Params = new WWWForm();
		Params.AddField("CODE", StringValue);
		InGameUIGroups.NetDelaySprShow(true);
		StartCoroutine(
			Singleton<WebNetworkClient>.Instance.WebPostData(
				"EVENT_CODE",
				Params,
				(Data) =>
				{
					if (Data.Equals(string.Empty))
					{
						InGameUIGroups.NetDelaySprShow(false);

						string msg = "서버와 접속이 끊어졌습니다.\n확인 버튼을 누르면 재접속 합니다.";
						if (GameManager.Instance.JapanValue)
						{
							msg = "サーバーと接続が切れました。\n確認ボタンを押すと再接続します。";
						}
						InGameUIGroups.UISubMsgBox_Group.SetSubMsgTypeData(SharedData.SUB_MSG_TYPE.RECONNECT_MSG, -1, msg);
						InGameUIGroups.UISubMsgBox_Group.SubMsgBoxShow(true);
						InGameUIGroups.UI_SubPopUp.SetActive(true);
						return;
					}
					JsonData jObject = JsonMapper.ToObject(Data);
					// On this success path the indicator is lowered only after parsing has begun,
					// unlike handlers that lower it first.
					InGameUIGroups.NetDelaySprShow(false);
					JsonData Install_Data = jObject["DATA"];
					int Value = Convert.ToInt32(Install_Data["VALUE"].ToString());
					int Cost = Convert.ToInt32(Install_Data["COST"].ToString());
					int GameMoney = Convert.ToInt32(Install_Data["GAMEMONEY"].ToString());
					if (Value == 0)
					{
						if (Cost != 0)
						{
							string value = string.Format("{0:n0}", Cost);
							string _msg = "이벤트 보상으로 \n골드 " + value + " 을 받았습니다.";
							if (GameManager.Instance.JapanValue)
							{
								_msg = "イベント補償に\nゴールド " + value + "を受けました.";
							}
							InGameUIGroups.UISubMsgBox_Group.SetSubMsgTypeData(SharedData.SUB_MSG_TYPE.ERROR_MSG, -1, _msg);
							InGameUIGroups.UISubMsgBox_Group.SubMsgBoxShow(true);
							InGameUIGroups.UI_SubPopUp.SetActive(true);
							InGameUIGroups.UIUserState_Group.UpdateValue = false;
							InGameUIGroups.UIUserState_Group.SetUserMoenyValue(GameMoney);
						}
						else
						{
							string _msg = "이미 이벤트 보상을 \n받으셨습니다.";
							if (GameManager.Instance.JapanValue)
							{
								_msg = "すでにイベント補償を\n受けました";
							}
							InGameUIGroups.UISubMsgBox_Group.SetSubMsgTypeData(SharedData.SUB_MSG_TYPE.ERROR_MSG, -1, _msg);
							InGameUIGroups.UISubMsgBox_Group.SubMsgBoxShow(true);
							InGameUIGroups.UI_SubPopUp.SetActive(true);
						}
					}
					else
					{
						string _msg = "쿠폰 정보가 다릅니다. \n확인 부탁드립니다.~♡";
						if (GameManager.Instance.JapanValue)
						{
							_msg = "クーポンの情報が異なります\nご確認お願い致します。~♡";
						}
						InGameUIGroups.UISubMsgBox_Group.SetSubMsgTypeData(SharedData.SUB_MSG_TYPE.ERROR_MSG, -1, _msg);
						InGameUIGroups.UISubMsgBox_Group.SubMsgBoxShow(true);
						InGameUIGroups.UI_SubPopUp.SetActive(true);
					}
				}
			));
	}

	/// <summary>
	/// UI_PopUp stays active while UIMsgBox_Group is visible, so closing the options does not hide
	/// an open message box.
	/// </summary>
	private void OnCloseOptionEvent()
	{
		OptionUIGroups.DlgShow(false);
		if (!InGameUIGroups.UIMsgBox_Group.gameObject.activeSelf)
		{
			InGameUIGroups.UI_PopUp.SetActive(false);
		}
	}

	private void OnOptionShowEvent()
	{
		OptionUIGroups.DlgShow(true);
		InGameUIGroups.UI_PopUp.SetActive(true);
	}

	/// <summary>
	/// Pauses or resumes Vungle along with the application.
	/// </summary>
	private void OnApplicationPause(bool pauseStatus)
	{
		if (pauseStatus)
		{
			Vungle.onPause();
		}
		else
		{
			Vungle.onResume();
		}
	}

	/// 하루 보상 광고 종료
	public void AdFinishEvent(AdFinishedEventArgs args)
	{
		WWWForm Params = new WWWForm();
		Params.AddField("REWARD", 0);
		InGameUIGroups.NetDelaySprShow(true);
		StartCoroutine(
			Singleton<WebNetworkClient>.Instance.WebPostData(
				"ONE_DAY_REWARD",
				Params,
				(Data) =>
				{
					if (Data.Equals(string.Empty))
					{
						InGameUIGroups.NetDelaySprShow(false);

						string msg = "서버와 접속이 끊어졌습니다.\n확인 버튼을 누르면 재접속 합니다.";
						if (GameManager.Instance.JapanValue)
						{
							msg = "サーバーと接続が切れました。\n確認ボタンを押すと再接続します。";
						}
						InGameUIGroups.UISubMsgBox_Group.SetSubMsgTypeData(SharedData.SUB_MSG_TYPE.RECONNECT_MSG, -1, msg);
						InGameUIGroups.UISubMsgBox_Group.SubMsgBoxShow(true);
						InGameUIGroups.UI_SubPopUp.SetActive(true);
						return;
					}
					JsonData jObject = JsonMapper.ToObject(Data);
					InGameUIGroups.NetDelaySprShow(false);
					JsonData Install_Data = jObject["DATA"];
					int Money = Convert.ToInt32(Install_Data["MONEY"].ToString());
					int Reward = Convert.ToInt32(Install_Data["REWARD"].ToString());
					GameManager.Instance.PlayerData.QuestRewardCount = Convert.ToInt32(Install_Data["REWARDCOUNT"].ToString());
					InGameUIGroups.UIUserState_Group.UpdateValue = false;
					InGameUIGroups.UIUserState_Group.SetUserMoenyValue(Money);
					if (Reward != 0)
					{
						string value = string.Format("{0:n0}", Reward);
						string _msg = "하루 보상으로\n골드 " + value + "을 받았습니다.";
						if (GameManager.Instance.JapanValue)
						{
							_msg = "一日 補償に \nゴールド " + value + "を受けました.";
						}
						InGameUIGroups.UISubMsgBox_Group.SetSubMsgTypeData(SharedData.SUB_MSG_TYPE.ERROR_MSG, -1, _msg);
						InGameUIGroups.UISubMsgBox_Group.SubMsgBoxShow(true);
						InGameUIGroups.UI_SubPopUp.SetActive(true);
					}
					if (GameManager.CheckQuestList(GameManager.Instance.PlayerData.UserQuestList))
					{
						GameManager.Instance.QuestNewValue = true;
					}
					else
					{
						GameManager.Instance.QuestNewValue = false;
					}
				}
			));
		// Runs right after the request is started, not in its callback, so the reward button is
		// hidden even if the request then fails.
		InGameUIGroups.UIMsgBox_Group.MsgBoxRewardButtonHide();
	}

	/// 부활 광고 종료
	public void AdRivialFinishEvent(AdFinishedEventArgs Args)
	{
		if (!Args.IsCompletedView)
		{
			return;
		}
		WWWForm Params = new WWWForm();
		Params.AddField("PACKAGE_ID", SceneDirManager.DirectionData.PackageID);
		Params.AddField("EVENT_ID", SceneDirManager.DirectionData.EventID);
		Params.AddField("VALUE", DB_Data.AdsFlag);
		InGameUIGroups.NetDelaySprShow(true);
		StartCoroutine(
			Singleton<WebNetworkClient>.Instance.WebPostData(
				"EVENT_USE_REVIVAL",
				Params,
				(Data) =>
				{
					if (Data.Equals(string.Empty))
					{
						InGameUIGroups.NetDelaySprShow(false);

						string msg = "서버와 접속이 끊어졌습니다.\n확인 버튼을 누르면 재접속 합니다.";
						if (GameManager.Instance.JapanValue)
						{
							msg = "サーバーと接続が切れました。\n確認ボタンを押すと再接続します。";
						}
						InGameUIGroups.UISubMsgBox_Group.SetSubMsgTypeData(SharedData.SUB_MSG_TYPE.RECONNECT_MSG, -1, msg);
						InGameUIGroups.UISubMsgBox_Group.SubMsgBoxShow(true);
						InGameUIGroups.UI_SubPopUp.SetActive(true);
						return;
					}
					JsonData jObject = JsonMapper.ToObject(Data);
					// A reply whose error field is not an empty string is treated as a rejection.
					// Only the "ERR" plus "NEED GAME_MONEY" pair shows a message, and the rest are
					// only logged.
					if (!jObject["error"].Equals(string.Empty))
					{
						Debug.Log(jObject["error"].ToString());
						InGameUIGroups.NetDelaySprShow(false);
						if (jObject["error"].Equals("ERR") && jObject["DATA"].Equals("NEED GAME_MONEY"))
						{
							InGameUIGroups.UISubMsgBox_Group.SetSubMsgTypeData(SharedData.SUB_MSG_TYPE.ERROR_MSG, -1, (GameManager.Instance.JapanValue) ? "ゲームゴールドが足りません" : "게임 머니가 부족합니다.");
							InGameUIGroups.UISubMsgBox_Group.SubMsgBoxShow(true);
							InGameUIGroups.UI_SubPopUp.SetActive(true);
						}
						return;
					}
					InGameUIGroups.NetDelaySprShow(false);
					TutorialUIGroup.CurTutorialClear();
					int OnDayLive = Convert.ToInt32(jObject["ONE_DAY_LIVE"].ToString());
					int DieID = Convert.ToInt32(jObject["DIE_ID"].ToString());
					GameManager.Instance.PlayerData.QuestLiveCount = Convert.ToInt32(jObject["LIVECOUNT"].ToString());
					GameManager.Instance.PlayerData.QuestStarCount = Convert.ToInt32(jObject["STARCOUNT"].ToString());
					GameManager.Instance.TutorialNumber = Convert.ToInt32(jObject["TUTONUMBER"].ToString());
					JsonData Install_Data = jObject["DATA"];
					int HP = Convert.ToInt32(Install_Data["HP"].ToString());
					int Stress = Convert.ToInt32(Install_Data["STRESS"].ToString());
					int MONEY = Convert.ToInt32(Install_Data["MONEY"].ToString());
					GameManager.Instance.PlayerData.HP_Value = HP;
					GameManager.Instance.PlayerData.StressValue = Stress;
					InGameUIGroups.UIUserState_Group.SetUserHPValue(HP);
					InGameUIGroups.UIUserState_Group.SetUserStressValue(Stress);
					DB_Data.Die_ID = DieID;
					DB_Data.Event_ID = SceneDirManager.DirectionData.EventID;
					DB_Data.HP_Value = Convert.ToInt32(Install_Data["HP_VALUE"].ToString());
					DB_Data.Stress_Value = Convert.ToInt32(Install_Data["STRESS_VALUE"].ToString());
					DB_Data.Prob_Value = Convert.ToInt32(Install_Data["PROB_VALUE"].ToString());
					DB_Data.NextGroupID = Convert.ToInt32(jObject["NEXT_GROUPID"].ToString());
					DB_Data.State = Convert.ToInt32(jObject["STATE"].ToString());
					DB_Data.RewardMoney = Convert.ToInt32(Install_Data["REWARD"].ToString());
					DB_Data.LiveGrade = Convert.ToInt32(Install_Data["LIVEGRADE"].ToString());
					DB_Data.OneDayValue = OnDayLive;
					InGameUIGroups.UIUserState_Group.UpdateValue = false;
					InGameUIGroups.UIUserState_Group.SetUserMoenyValue(MONEY);
					if (OnDayLive == (int)SharedData.RESULT_STATE.LIVE)
					{
						GameManager.Instance.CurInGameState = SharedData.INGAME_STATE.LIVE_TYPE;
						if (GameManager.CheckQuestList(GameManager.Instance.PlayerData.UserQuestList))
						{
							GameManager.Instance.QuestNewValue = true;
							Debug.Log("Update Quest");
						}
						else
						{
							GameManager.Instance.QuestNewValue = false;
						}
					}
					else
					{
						GameManager.Instance.CurInGameState = SharedData.INGAME_STATE.RESULT_SUCC;
					}
					// EventType true makes OnMsgBoxOkEvent(-1, -1) take its second branch: start
					// the next group and, in LIVE_TYPE, replay the day-result scene.
					InGameUIGroups.UIMsgBox_Group.EventType = true;
					GameManager.Instance.PlayerData.SelectCharID = (uint)DB_Data.NextGroupID;
					NpcResourcePoolAllHide();
					InGameUIGroups.SelectDlgShow(false);
					InGameUIGroups.UITalk_Group.TalkUIShow(false);
					OnMsgBoxOkEvent(-1, -1);
					AdsPopUp.SetActive(false);
				}
			));
	}

	/// 부활 요청
	public void OnAdsRevivalSend(int Ads)
	{
		if (Ads == 1)
		{
			return;
		}
		WWWForm Params = new WWWForm();
		Params.AddField("PACKAGE_ID", SceneDirManager.DirectionData.PackageID);
		Params.AddField("EVENT_ID", SceneDirManager.DirectionData.EventID);
		Params.AddField("VALUE", 0);
		InGameUIGroups.NetDelaySprShow(true);
		StartCoroutine(
			Singleton<WebNetworkClient>.Instance.WebPostData(
				"EVENT_USE_REVIVAL",
				Params,
				(Data) =>
				{
					if (Data.Equals(string.Empty))
					{
						InGameUIGroups.NetDelaySprShow(false);

						string msg = "서버와 접속이 끊어졌습니다.\n확인 버튼을 누르면 재접속 합니다.";
						if (GameManager.Instance.JapanValue)
						{
							msg = "サーバーと接続が切れました。\n確認ボタンを押すと再接続します。";
						}
						InGameUIGroups.UISubMsgBox_Group.SetSubMsgTypeData(SharedData.SUB_MSG_TYPE.RECONNECT_MSG, -1, msg);
						InGameUIGroups.UISubMsgBox_Group.SubMsgBoxShow(true);
						InGameUIGroups.UI_SubPopUp.SetActive(true);
						return;
					}
					JsonData jObject = JsonMapper.ToObject(Data);
					if (!jObject["error"].Equals(string.Empty))
					{
						Debug.Log(jObject["error"].ToString());
						InGameUIGroups.NetDelaySprShow(false);
						if (jObject["error"].Equals("ERR"))
						{
							if (jObject["DATA"].Equals("NEED GAME_MONEY"))
							{
								InGameUIGroups.UISubMsgBox_Group.SetSubMsgTypeData(SharedData.SUB_MSG_TYPE.ERROR_MSG, -1, (GameManager.Instance.JapanValue) ? "ゲームゴールドが足りません" : "게임 머니가 부족합니다.");
								InGameUIGroups.UISubMsgBox_Group.SubMsgBoxShow(true);
								InGameUIGroups.UI_SubPopUp.SetActive(true);
							}
							return;
						}
						// ERR_VALUE means the client's revival option did not match the server's.
						// The DATA value from the server redraws the message box buttons.
						if (jObject["error"].Equals("ERR_VALUE"))
						{
							InGameUIGroups.UISubMsgBox_Group.SetSubMsgTypeData(SharedData.SUB_MSG_TYPE.ERROR_MSG, -1, "정보가 다릅니다. 정보를 갱신합니다.");
							InGameUIGroups.UISubMsgBox_Group.SubMsgBoxShow(true);
							InGameUIGroups.UI_SubPopUp.SetActive(true);
							JsonData ValueData = jObject["DATA"];
							int Value = Convert.ToInt32(ValueData.ToString());
							InGameUIGroups.UIMsgBox_Group.MsgBoxButtonRefresh(Value);
						}
						return;
					}
					InGameUIGroups.NetDelaySprShow(false);
					TutorialUIGroup.CurTutorialClear();
					int OnDayLive = Convert.ToInt32(jObject["ONE_DAY_LIVE"].ToString());
					int DieID = Convert.ToInt32(jObject["DIE_ID"].ToString());
					GameManager.Instance.PlayerData.QuestLiveCount = Convert.ToInt32(jObject["LIVECOUNT"].ToString());
					GameManager.Instance.PlayerData.QuestStarCount = Convert.ToInt32(jObject["STARCOUNT"].ToString());
					GameManager.Instance.TutorialNumber = Convert.ToInt32(jObject["TUTONUMBER"].ToString());
					JsonData Install_Data = jObject["DATA"];
					int HP = Convert.ToInt32(Install_Data["HP"].ToString());
					int Stress = Convert.ToInt32(Install_Data["STRESS"].ToString());
					int MONEY = Convert.ToInt32(Install_Data["MONEY"].ToString());
					GameManager.Instance.PlayerData.HP_Value = HP;
					GameManager.Instance.PlayerData.StressValue = Stress;
					InGameUIGroups.UIUserState_Group.SetUserHPValue(HP);
					InGameUIGroups.UIUserState_Group.SetUserStressValue(Stress);
					DB_Data.Die_ID = DieID;
					DB_Data.Event_ID = SceneDirManager.DirectionData.EventID;
					DB_Data.HP_Value = Convert.ToInt32(Install_Data["HP_VALUE"].ToString());
					DB_Data.Stress_Value = Convert.ToInt32(Install_Data["STRESS_VALUE"].ToString());
					DB_Data.Prob_Value = Convert.ToInt32(Install_Data["PROB_VALUE"].ToString());
					DB_Data.NextGroupID = Convert.ToInt32(jObject["NEXT_GROUPID"].ToString());
					DB_Data.State = Convert.ToInt32(jObject["STATE"].ToString());
					DB_Data.RewardMoney = Convert.ToInt32(Install_Data["REWARD"].ToString());
					DB_Data.LiveGrade = Convert.ToInt32(Install_Data["LIVEGRADE"].ToString());
					DB_Data.OneDayValue = OnDayLive;
					InGameUIGroups.UIUserState_Group.UpdateValue = false;
					InGameUIGroups.UIUserState_Group.SetUserMoenyValue(MONEY);
					if (OnDayLive == (int)SharedData.RESULT_STATE.LIVE)
					{
						GameManager.Instance.CurInGameState = SharedData.INGAME_STATE.LIVE_TYPE;
						if (GameManager.CheckQuestList(GameManager.Instance.PlayerData.UserQuestList))
						{
							GameManager.Instance.QuestNewValue = true;
							Debug.Log("Update Quest");
						}
						else
						{
							GameManager.Instance.QuestNewValue = false;
						}
					}
					else
					{
						GameManager.Instance.CurInGameState = SharedData.INGAME_STATE.RESULT_SUCC;
					}
					InGameUIGroups.UIMsgBox_Group.EventType = true;
					GameManager.Instance.PlayerData.SelectCharID = (uint)DB_Data.NextGroupID;
					NpcResourcePoolAllHide();
					InGameUIGroups.SelectDlgShow(false);
					InGameUIGroups.UITalk_Group.TalkUIShow(false);
					OnMsgBoxOkEvent(-1, -1);
				}
			));
	}

	/// 부활 비용 받아오기
	public void OnRevivalEventHandler(int Die_ID)
	{
		WWWForm Params = new WWWForm();
		Params.AddField("TEST_ID", Die_ID);
		InGameUIGroups.NetDelaySprShow(true);
		StartCoroutine(
			Singleton<WebNetworkClient>.Instance.WebPostData(
				"EVENT_GET_REVIVAL_MONEY",
				Params,
				(Data) =>
				{
					if (Data.Equals(string.Empty))
					{
						InGameUIGroups.NetDelaySprShow(false);

						string msg = "서버와 접속이 끊어졌습니다.\n확인 버튼을 누르면 재접속 합니다.";
						if (GameManager.Instance.JapanValue)
						{
							msg = "サーバーと接続が切れました。\n確認ボタンを押すと再接続します。";
						}
						InGameUIGroups.UISubMsgBox_Group.SetSubMsgTypeData(SharedData.SUB_MSG_TYPE.RECONNECT_MSG, -1, msg);
						InGameUIGroups.UISubMsgBox_Group.SubMsgBoxShow(true);
						InGameUIGroups.UI_SubPopUp.SetActive(true);
						return;
					}
					JsonData jObject = JsonMapper.ToObject(Data);
					JsonData Install_Data = jObject["DATA"];
					JsonData FlagData = jObject["ADS_FLAG"];
					int AdsFlag = Convert.ToInt32(FlagData.ToString());
					int Cost = Convert.ToInt32(Install_Data.ToString());
					InGameUIGroups.NetDelaySprShow(false);
					if (AdsFlag == 1 && Vungle.isAdvertAvailable())
					{
						InGameUIGroups.UISubMsgBox_Group.SetSubMsgTypeData(SharedData.SUB_MSG_TYPE.REVIVAL_RECONFIRM_MSG, SceneDirManager.DirectionData.PackageID, null, false, AdsFlag, 0, 0);
						InGameUIGroups.UISubMsgBox_Group.SubMsgBoxShow(true);
						InGameUIGroups.UI_SubPopUp.SetActive(true);
						InGameUIGroups.UIMsgBox_Group.MsgBoxButtonRefresh(AdsFlag);
						return;
					}
					InGameUIGroups.UISubMsgBox_Group.SetSubMsgTypeData(SharedData.SUB_MSG_TYPE.REVIVAL_RECONFIRM_MSG, SceneDirManager.DirectionData.PackageID, null, false, 0, Cost, 0);
					InGameUIGroups.UISubMsgBox_Group.SubMsgBoxShow(true);
					InGameUIGroups.UI_SubPopUp.SetActive(true);
					InGameUIGroups.UIMsgBox_Group.MsgBoxButtonRefresh(0);
				}
			));
	}

	/// 하루 보상 금액 받아오기
	public void OnRewardEventHandler()
	{
		WWWForm Params = new WWWForm();
		Params.AddField("TEST_ID", 0);
		InGameUIGroups.NetDelaySprShow(true);
		StartCoroutine(
			Singleton<WebNetworkClient>.Instance.WebPostData(
				"GET_ONEDAY_REWARDMONEY",
				Params,
				(Data) =>
				{
					if (Data.Equals(string.Empty))
					{
						InGameUIGroups.NetDelaySprShow(false);

						string msg = "서버와 접속이 끊어졌습니다.\n확인 버튼을 누르면 재접속 합니다.";
						if (GameManager.Instance.JapanValue)
						{
							msg = "サーバーと接続が切れました。\n確認ボタンを押すと再接続します。";
						}
						InGameUIGroups.UISubMsgBox_Group.SetSubMsgTypeData(SharedData.SUB_MSG_TYPE.RECONNECT_MSG, -1, msg);
						InGameUIGroups.UISubMsgBox_Group.SubMsgBoxShow(true);
						InGameUIGroups.UI_SubPopUp.SetActive(true);
						return;
					}
					JsonData jObject = JsonMapper.ToObject(Data);
					JsonData Install_Data = jObject["DATA"];
					int Reward = Convert.ToInt32(Install_Data.ToString());
					InGameUIGroups.NetDelaySprShow(false);
					if (Reward != 0)
					{
						InGameUIGroups.UISubMsgBox_Group.SetSubMsgTypeData(SharedData.SUB_MSG_TYPE.ONE_DAY_RECONFIRM_MSG, -1, null, false, 1, Reward, 0);
						InGameUIGroups.UISubMsgBox_Group.SubMsgBoxShow(true);
						InGameUIGroups.UI_SubPopUp.SetActive(true);
					}
				}
			));
	}

	public void OneDayRewardSend()
	{
	}

	/// <summary>
	/// Puts the player model back where it belongs after the level-up message. The group direction
	/// is skipped only when both the message box and the package UI are visible, because the check
	/// joins the two conditions with OR.
	/// </summary>
	public void OnLevelUpSubEndEvent()
	{
		if (!InGameUIGroups.UIPackageUI.gameObject.activeSelf)
		{
			GameViewGroups.AddPlayerGroup(PlayerData.gameObject);
		}
		else
		{
			InGameUIGroups.UIPackageUI.PlayerSet(PlayerData);
		}
		PlayerData.SetSequenceAni(SharedData.ANISTATE.IDLE, false);
		if (!InGameUIGroups.UIMsgBox_Group.gameObject.activeSelf || !InGameUIGroups.UIPackageUI.gameObject.activeSelf)
		{
			GroupStartDirection();
		}
	}

	/// <summary>
	/// Same reattachment as after a level-up, but it does not start the group direction.
	/// </summary>
	public void OnRankUpSubEndEvent()
	{
		if (!InGameUIGroups.UIPackageUI.gameObject.activeSelf)
		{
			GameViewGroups.AddPlayerGroup(PlayerData.gameObject);
		}
		else
		{
			InGameUIGroups.UIPackageUI.PlayerSet(PlayerData);
		}
		PlayerData.SetSequenceAni(SharedData.ANISTATE.IDLE, false);
	}

	public void OnLvUpEvent()
	{
		// The player and the last LvUpReward are passed in, so the message shows the current level
		// and the gold from the latest server reply.
		InGameUIGroups.UISubMsgBox_Group.PlayerSet(PlayerData);
		InGameUIGroups.UISubMsgBox_Group.SetSubMsgTypeData(SharedData.SUB_MSG_TYPE.LEVEL_UP_MSG, (int)GameManager.Instance.PlayerData.Level, null, false, LvUpReward);
		InGameUIGroups.UISubMsgBox_Group.SubMsgBoxShow(true);
		InGameUIGroups.UI_SubPopUp.SetActive(true);
		InGameUIGroups.UIUserState_Group.UpdateValue = false;
	}

	/// 패스 사용
	public void OnSendPassEvent(int Cost)
	{
		if (GameManager.Instance.GameMoney < Cost)
		{
			return;
		}
		WWWForm Params = new WWWForm();
		Params.AddField("PACKAGE_ID", SceneDirManager.DirectionData.PackageID);
		Params.AddField("EVENT_ID", SceneDirManager.DirectionData.EventID);
		InGameUIGroups.NetDelaySprShow(true);
		StartCoroutine(
			Singleton<WebNetworkClient>.Instance.WebPostData(
				"EVENT_USE_PASS",
				Params,
				(Data) =>
				{
					if (Data.Equals(string.Empty))
					{
						InGameUIGroups.NetDelaySprShow(false);

						string msg = "서버와 접속이 끊어졌습니다.\n확인 버튼을 누르면 재접속 합니다.";
						if (GameManager.Instance.JapanValue)
						{
							msg = "サーバーと接続が切れました。\n確認ボタンを押すと再接続します。";
						}
						InGameUIGroups.UISubMsgBox_Group.SetSubMsgTypeData(SharedData.SUB_MSG_TYPE.RECONNECT_MSG, -1, msg);
						InGameUIGroups.UISubMsgBox_Group.SubMsgBoxShow(true);
						InGameUIGroups.UI_SubPopUp.SetActive(true);
						return;
					}
					JsonData jObject = JsonMapper.ToObject(Data);
					if (!jObject["error"].Equals(string.Empty))
					{
						Debug.Log(jObject["error"].ToString());
						InGameUIGroups.NetDelaySprShow(false);
						if (jObject["error"].Equals("ERR") && jObject["DATA"].Equals("NEED GAME_MONEY"))
						{
							InGameUIGroups.UISubMsgBox_Group.SetSubMsgTypeData(SharedData.SUB_MSG_TYPE.ERROR_MSG, -1, (GameManager.Instance.JapanValue) ? "ゲームゴールドが足りません" : "게임 머니가 부족합니다.");
							InGameUIGroups.UISubMsgBox_Group.SubMsgBoxShow(true);
							InGameUIGroups.UI_SubPopUp.SetActive(true);
						}
						return;
					}
					InGameUIGroups.NetDelaySprShow(false);
					TutorialUIGroup.CurTutorialClear();
					int OnDayLive = Convert.ToInt32(jObject["ONE_DAY_LIVE"].ToString());
					int DieID = Convert.ToInt32(jObject["DIE_ID"].ToString());
					GameManager.Instance.PlayerData.QuestLiveCount = Convert.ToInt32(jObject["LIVECOUNT"].ToString());
					GameManager.Instance.PlayerData.QuestStarCount = Convert.ToInt32(jObject["STARCOUNT"].ToString());
					GameManager.Instance.TutorialNumber = Convert.ToInt32(jObject["TUTONUMBER"].ToString());
					GameManager.Instance.ServerTutoNumber = GameManager.Instance.TutorialNumber;
					JsonData Install_Data = jObject["DATA"];
					int HP = Convert.ToInt32(Install_Data["HP"].ToString());
					int Stress = Convert.ToInt32(Install_Data["STRESS"].ToString());
					int MONEY = Convert.ToInt32(Install_Data["MONEY"].ToString());
					DB_Data.Die_ID = DieID;
					DB_Data.Event_ID = SceneDirManager.DirectionData.EventID;
					DB_Data.HP_Value = Convert.ToInt32(Install_Data["HP_VALUE"].ToString());
					DB_Data.Stress_Value = Convert.ToInt32(Install_Data["STRESS_VALUE"].ToString());
					DB_Data.Prob_Value = Convert.ToInt32(Install_Data["PROB_VALUE"].ToString());
					DB_Data.NextGroupID = Convert.ToInt32(jObject["NEXT_GROUPID"].ToString());
					DB_Data.State = Convert.ToInt32(jObject["STATE"].ToString());
					DB_Data.RewardMoney = Convert.ToInt32(Install_Data["REWARD"].ToString());
					DB_Data.LiveGrade = Convert.ToInt32(Install_Data["LIVEGRADE"].ToString());
					DB_Data.OneDayValue = OnDayLive;
					InGameUIGroups.UIMsgBox_Group.EventType = false;
					InGameUIGroups.UIUserState_Group.UpdateValue = false;
					InGameUIGroups.UIUserState_Group.SetUserMoenyValue(MONEY);
					if (OnDayLive == (int)SharedData.RESULT_STATE.LIVE)
					{
						GameManager.Instance.CurInGameState = SharedData.INGAME_STATE.LIVE_TYPE;
						if (GameManager.CheckQuestList(GameManager.Instance.PlayerData.UserQuestList))
						{
							GameManager.Instance.QuestNewValue = true;
							Debug.Log("Update Quest");
						}
						else
						{
							GameManager.Instance.QuestNewValue = false;
						}
					}
					else
					{
						GameManager.Instance.CurInGameState = SharedData.INGAME_STATE.RESULT_SUCC;
					}
					// EventType ends as true, so OnMsgBoxOkEvent(-1, -1) below starts the next
					// group, and the false written earlier has no effect by the time that call
					// runs.
					InGameUIGroups.UIMsgBox_Group.EventType = true;
					GameManager.Instance.PlayerData.SelectCharID = (uint)DB_Data.NextGroupID;
					NpcResourcePoolAllHide();
					InGameUIGroups.SelectDlgShow(false);
					InGameUIGroups.UITalk_Group.TalkUIShow(false);
					OnMsgBoxOkEvent(-1, -1);
				}
			));
	}

	/// 패스 비용 받아오기
	public void OnPassSendEvent()
	{
		WWWForm Params = new WWWForm();
		Params.AddField("TEST", 1);
		InGameUIGroups.NetDelaySprShow(true);
		StartCoroutine(
			Singleton<WebNetworkClient>.Instance.WebPostData(
				"EVENT_GETPASS_MONEY",
				Params,
				(Data) =>
				{
					if (Data.Equals(string.Empty))
					{
						InGameUIGroups.NetDelaySprShow(false);

						string msg = "서버와 접속이 끊어졌습니다.\n확인 버튼을 누르면 재접속 합니다.";
						if (GameManager.Instance.JapanValue)
						{
							msg = "サーバーと接続が切れました。\n確認ボタンを押すと再接続します。";
						}
						InGameUIGroups.UISubMsgBox_Group.SetSubMsgTypeData(SharedData.SUB_MSG_TYPE.RECONNECT_MSG, -1, msg);
						InGameUIGroups.UISubMsgBox_Group.SubMsgBoxShow(true);
						InGameUIGroups.UI_SubPopUp.SetActive(true);
						return;
					}
					InGameUIGroups.NetDelaySprShow(false);
					JsonData jObject = JsonMapper.ToObject(Data);
					JsonData Install_Data = jObject["DATA"];
					int Cost = Convert.ToInt32(Install_Data.ToString());
					Debug.Log(Cost);
					InGameUIGroups.UISubMsgBox_Group.SetSubMsgTypeData(SharedData.SUB_MSG_TYPE.PASS_RECONFIRM_MSG, Cost);
					InGameUIGroups.UISubMsgBox_Group.SubMsgBoxShow(true);
					InGameUIGroups.UI_SubPopUp.SetActive(true);
				}
			));
	}

	/// 게임 재시작
	public void RestartEvent(int DieID, int EventID)
	{
		WWWForm Params = new WWWForm();
		Params.AddField("DIE_ID", DieID);
		Params.AddField("EVENTID", EventID);
		InGameUIGroups.NetDelaySprShow(true);
		StartCoroutine(
			Singleton<WebNetworkClient>.Instance.WebPostData(
				"RESTART_GAME",
				Params,
				(Data) =>
				{
					if (Data.Equals(string.Empty))
					{
						InGameUIGroups.NetDelaySprShow(false);
						if (DieID == -1 && EventID == -1)
						{
							ReConnectSend(false, true);
						}
						else
						{
							string msg = "서버와 접속이 끊어졌습니다.\n확인 버튼을 누르면 재접속 합니다.";
							if (GameManager.Instance.JapanValue)
							{
								msg = "サーバーと接続が切れました。\n確認ボタンを押すと再接続します。";
							}
							InGameUIGroups.UISubMsgBox_Group.SetSubMsgTypeData(SharedData.SUB_MSG_TYPE.RECONNECT_MSG, -1, msg);
							InGameUIGroups.UISubMsgBox_Group.SubMsgBoxShow(true);
							InGameUIGroups.UI_SubPopUp.SetActive(true);
						}
						return;
					}
					InGameUIGroups.NetDelaySprShow(false);
					JsonData jObject = JsonMapper.ToObject(Data);
					JsonData Install_Data = jObject["DATA"];
					// These resets run before the error field is checked, so even a reply with
					// neither expected value leaves the scene in RESULT_SUCC with no package.
					DB_Data.State = 0;
					LvUpReward = 0;
					GameManager.Instance.CurInGameState = SharedData.INGAME_STATE.RESULT_SUCC;
					SceneDirManager.DirectionData.PackageID = -1;
					if (jObject["error"].Equals("ONE_DAY_LIVE"))
					{
						int GroupID = Convert.ToInt32(jObject["GROUP_ID"].ToString());
						int LiveDay = Convert.ToInt32(Install_Data["LIVE_DAY"].ToString());
						GameManager.Instance.PlayerData.BestLiveDay = (uint)Convert.ToInt32(Install_Data["BESTLIVE_DAY"].ToString());
						// Passing the stored level makes DirLvCount 0 in Rs_InGameStart, so no
						// level-up is shown.
						int Level = (int)GameManager.Instance.PlayerData.Level;
						// EXP_PER is parsed as float and truncated, so "37.8" becomes 37.
						int ExpPer = (int)(float.Parse(Install_Data["EXP_PER"].ToString()));
						Rs_InGameStart(Level, ExpPer, GroupID, LiveDay);
						return;
					}
					if (jObject["error"].Equals("RESTART"))
					{
						int GroupID = Convert.ToInt32(jObject["GROUP_ID"].ToString());
						int LiveDay = Convert.ToInt32(Install_Data["LIVE_DAY"].ToString());
						LvUpReward = Convert.ToInt32(Install_Data["LVUP_REWARDMONEY"].ToString());
						int Level = Convert.ToInt32(Install_Data["LEVEL"].ToString());
						int ExpPer = (int)(float.Parse(Install_Data["EXP_PER"].ToString()));
						int DeadID = Convert.ToInt32(Install_Data["DEAD_ID"].ToString());
						int Money = Convert.ToInt32(Install_Data["MONEY"].ToString());
						GameManager.Instance.PlayerData.QuestDeadCount = Convert.ToInt32(jObject["DEADCOUNT"].ToString());
						if (GameManager.CheckQuestList(GameManager.Instance.PlayerData.UserQuestList))
						{
							GameManager.Instance.QuestNewValue = true;
							Debug.Log("Update Quest");
						}
						else
						{
							GameManager.Instance.QuestNewValue = false;
						}
						InGameUIGroups.UIUserState_Group.SetUserMoenyValue(Money);
						InGameUIGroups.UIUserState_Group.SetUserHPValue(100);
						InGameUIGroups.UIUserState_Group.SetUserStressValue(0);
						// List<int>.Find returns 0 when nothing matches, so a result of 0 is taken
						// to mean the death id is not yet recorded.
						int FindDead = GameManager.Instance.PlayerData.UserDeadList.Find((int temp) => { return temp.Equals(DeadID); });
						if (FindDead == 0)
						{
							GameManager.Instance.PlayerData.UserDeadList.Add(DeadID);
						}
						Rs_InGameStart(Level, ExpPer, GroupID, LiveDay);
					}
				}
			));
	}

	/// 게임을 시작.
	// level - 기존 레벨, ExpPer - 추가한 경험치, GroupID - 다음에 보일 GroupData, LiveDay - 생존일수.. 출력해준다.
	public void Rs_InGameStart(int level, int ExpPer, int GroupID, int LiveDay)
	{
		/// 레벨의 변경된 폭만큼 넘겨준다.
		DirLvCount = level - (int)GameManager.Instance.PlayerData.Level;
		// The level difference is computed from the stored level before it is overwritten. Passing
		// level 4 with level 3 stored gives DirLvCount 1, which goes to SetUserExpPersent with
		// ExpPer.
		GameManager.Instance.PlayerData.Level = (uint)level; /// 레벨 갱신
		InGameUIGroups.UIUserState_Group.SetUserExpPersent(DirLvCount, ExpPer);
		GameManager.Instance.PlayerData.SelectCharID = (uint)GroupID;

		InGameUIGroups.MsgBoxHide();
		InGameUIGroups.UI_PopUp.SetActive(false);

		InGameUIGroups.CommentValeShow(false);
		InGameUIGroups.SetLiveDay(LiveDay);
		InGameUIGroups.UIMsgBox_Group.LiveDay(LiveDay.ToString());
		GroupStartEvent(false);
	}

	/// 이벤트 - 오늘도 살아 남음..
	private void Rs_Result_Live(int OnDayLive, int NextGroupID)
	{
		// Applies a survived result: sets the next group, updates level and experience from
		// DB_Data, and shows the message box. When the finished package's Time is "SITE", it
		// reloads the normal rank model, replacing the event model that NetSitePackage may have
		// loaded.
		GameManager.Instance.PlayerData.SelectCharID = (uint)NextGroupID; /// 캐릭터가 다음에 나타나는 GroupID.
		if (OnDayLive == (int)SharedData.RESULT_STATE.LIVE)
		{
			GameManager.Instance.CurInGameState = SharedData.INGAME_STATE.LIVE_TYPE;
		}
		// LiveExpUpdate uses DB_Data.LV and EXP_PER, which NetNextGroup filled from the
		// event-select reply.
		LiveExpUpdate();

		InGameUIGroups.UIUserState_Group.UpdateValue = false;
		InGameUIGroups.MsgBoxShow(true, false);
		InGameUIGroups.UI_PopUp.SetActive(true);
		if (BgSound != null)
		{
			Destroy(BgSound);
		}

		InGameUIGroups.UITalk_Group.TalkUIShow(false);
		InGameUIGroups.UIMsgBox_Group.UpdateValue = true;

		int PackageID = SceneDirManager.DirectionData.PackageID;
		PackageDataDesc Desc = GameManager.Instance.PackageTableManager.GetPackageDataDesc(PackageID);
		if (Desc != null && Desc.Time.Equals("SITE"))
		{
			LoadCharData();
		}
	}

	/// 이벤트 - 게임 오버 처리..
	private void Rs_Result_Die(int Die_ID, int EventID)
	{
		// DB_Data.AdsFlag and ResultID come from the last event-select reply. For a SITE package,
		// revival is disabled, the rank model is reloaded, and the method returns early without
		// stopping the background sound.
		InGameUIGroups.MsgBoxSetData(false, -1, DB_Data.AdsFlag, -1, 0, Die_ID, EventID, false, 1, DB_Data.ResultID);
		int PackageID = SceneDirManager.DirectionData.PackageID;
		PackageDataDesc Desc = GameManager.Instance.PackageTableManager.GetPackageDataDesc(PackageID);
		if (Desc != null && Desc.Time.Equals("SITE"))
		{
			InGameUIGroups.UIMsgBox_Group.RevivalBtnEnable(false);
			InGameUIGroups.MsgBoxShow(true, false);
			InGameUIGroups.UI_PopUp.SetActive(true);
			LoadCharData();
			return;
		}
		InGameUIGroups.MsgBoxShow(true, false);
		InGameUIGroups.UI_PopUp.SetActive(true);
		InGameUIGroups.UIMsgBox_Group.UpdateValue = true;
		InGameUIGroups.UIUserState_Group.UpdateValue = false;
		if (BgSound != null)
		{
			Destroy(BgSound);
		}
		Debug.Log(Die_ID);
	}
	
	public void TutorialLiveOk()
	{
		// Handled like a normal day-end confirm first. The tutorial step then advances locally and
		// the current tutorial is cleared.
		OnMsgBoxOkEvent(-1, -1);
		GameManager.Instance.TutorialNumber += 1;
		TutorialUIGroup.CurTutorialClear();
	}
	/// <summary>
	/// Settles an event result after its dialogue. It hides every NPC, marks RESULT_SUCC, and
	/// chooses live or death from DB_Data before refreshing the tutorial view.
	/// </summary>
	void OnNextEvent()
	{

		NpcResourcePoolAllHide();
		GameManager.Instance.CurInGameState = SharedData.INGAME_STATE.RESULT_SUCC;
		/// 게임 결과 체크 - 살아있다.LIVE / 죽었다.DEAD ///
        if (DB_Data.OneDayValue == (int)SharedData.RESULT_STATE.LIVE ||
            (DB_Data.HP_Value == 0 && DB_Data.Stress_Value == 0 && DB_Data.Prob_Value == 0))
        {
            // Survival holds when OneDayValue equals LIVE or when HP_Value, Stress_Value and
            // Prob_Value are all 0. For example, HP_Value 10 with OneDayValue not LIVE goes to
            // Rs_Result_Die.
            Rs_Result_Live(DB_Data.OneDayValue, DB_Data.NextGroupID);
        }
        else
        {
            Rs_Result_Die(DB_Data.Die_ID, DB_Data.Event_ID);
        }

		TutorialUIGroup.SetTurtorialID(GameManager.Instance.TutorialNumber);
	}
	/// <summary>
	/// Runs when the day-end animation finishes: it marks ONE_DAY_DIR_END_TYPE, calls
	/// SendRealDie(-1, -1), and hides the day UI 1.5 seconds later.
	/// </summary>
	void OnDayDirEndEvent()
	{
		GameManager.Instance.CurInGameState = SharedData.INGAME_STATE.ONE_DAY_DIR_END_TYPE;
		InGameUIGroups.UISubMsgBox_Group.SendRealDie(-1, -1);
		StartCoroutine(ChangeSceneDelay(() =>
			{
				OnDayDirUI.OneDayShow(false);
			}
		,1.5f));
	}
	/// 메시지 박스 오케이 처리.. DieID == 받아온 Response 아이디
	void OnMsgBoxOkEvent(int DieID, int EventID)
	{

		// Handles the message box confirm in three ways. (-1, -1) in LIVE_TYPE with EventType
		// false plays the day-end animation, possibly after an ad. (-1, -1) with EventType true
		// starts the next group, and in LIVE_TYPE also replays the scene as the day result. Any
		// real DieID or EventID opens the restart confirm, carrying the reward money and death
		// experience.
		if (DieID == -1 && EventID == -1 && GameManager.Instance.CurInGameState == SharedData.INGAME_STATE.LIVE_TYPE && InGameUIGroups.UIMsgBox_Group.EventType == false)
		{
            if (GameManager.Instance.TutorialNumber >= 10 && ActiveAdFlag)
            {
                GameManager.Instance.ShowAdMobDlg();
                ActiveAdFlag = false;
            }
			OnDayDirUI.OneDayShow(true);
			InGameUIGroups.MsgBoxShow(false, false);
			// The animation waits 1.5 seconds, so the message box closes and the day UI appears
			// first.
			StartCoroutine(ChangeSceneDelay(() =>
				{
					OnDayDirUI.StartOneDayDir((int)SharedData.ONE_HOME_DIR_STATE.DIR_START);
					GameViewGroups.AddPlayerGroup(PlayerData.gameObject);
				}
			, 1.5f));
		}
		else if (DieID == -1 && EventID == -1 && InGameUIGroups.UIMsgBox_Group.EventType == true)
		{
			// GroupStartEvent only sends a request, so the flag reset and popup hiding below
			// happen before its reply arrives.
			GroupStartEvent();
			InGameUIGroups.UIMsgBox_Group.EventType = false;
			InGameUIGroups.MsgBoxShow(false, false);
			InGameUIGroups.UI_PopUp.SetActive(false);

			if (GameManager.Instance.CurInGameState.Equals(SharedData.INGAME_STATE.LIVE_TYPE))
			{
				InGameUIGroups.MsgBoxSetData(true, -1, 0, -1, 0, DB_Data.Event_ID, -1);
				InGameUIGroups.UIMsgBox_Group.OneDayData(DB_Data.LiveGrade, DB_Data.RewardMoney, PlayerData);

				// The group for the next day comes from SelectCharID, which the live or revival
				// handlers have just set.
				GroupDataDesc Temp = GameManager.Instance.GroupTableManager.GetGroupDataDesc((int)GameManager.Instance.PlayerData.SelectCharID);
				if (Temp == null)
				{
					return;
				}
				OnGroupDataSceneEffectShow(Temp, true);
			}
		}
		else
		{
			InGameUIGroups.UISubMsgBox_Group.SetSubMsgTypeData(SharedData.SUB_MSG_TYPE.DIE_RECONFIRM_MSG, DieID, (GameManager.Instance.JapanValue)?"ゲームを再起動しますか?":"게임을 재시작 하시겠습니까?", false, EventID, DB_Data.RewardMoney, DB_Data.DEAD_Exp);
			InGameUIGroups.UISubMsgBox_Group.SubMsgBoxShow(true);
			InGameUIGroups.UI_SubPopUp.SetActive(true);
		}
	}


	/// 아이템 구매 -_-...
	void InAppFloor(int ItemID)
	{
		
		ItemDataTableDesc Table = GameManager.Instance.ItemDataManager.GetItemDataDesc(ItemID);
		if (Table == null)
		{
			return;
		}
		if (Application.platform == RuntimePlatform.WindowsEditor)
		{
			return;
		}
		InAppPurchase.AsyncRequestPurchase(Table.Check_Item, (Result result, object data) => 
			{
				if (!result.IsSuccessful)
				{
					int errorCode = result.ResultCode;
					string errorString = result.ResultString;

					return;
				}
				string stringData = Convert.ToString(data);

				JsonData packet = JsonMapper.ToObject(stringData);

				string paymentSeq= packet["paymentSeq"].ToString();
				string token= packet["purchaseToken"].ToString();
				int itemSeq=Convert.ToInt32(packet["itemSeq"].ToString());

				WWWForm Params = new WWWForm();
				Params.AddField("PAYMENTSEQ", paymentSeq);
				Params.AddField("TOKEN", token);
				Params.AddField("ITEM_SEQ", itemSeq);
				Params.AddField("ITEM_ID", ItemID);
				InGameUIGroups.NetDelaySprShow(true);
				StartCoroutine(
				Singleton<WebNetworkClient>.Instance.WebPostData(
					"INAPP_CHECKER",
					Params,
					(Data) =>
					{
						if (Data.Equals(string.Empty))
						{
							InGameUIGroups.NetDelaySprShow(false);

							string msg = "서버와 접속이 끊어졌습니다.\n확인 버튼을 누르면 재접속 합니다.";
							if (GameManager.Instance.JapanValue)
							{
								msg = "サーバーと接続が切れました。\n確認ボタンを押すと再接続します。";
							}
							InGameUIGroups.UISubMsgBox_Group.SetSubMsgTypeData(SharedData.SUB_MSG_TYPE.RECONNECT_MSG, -1, msg);
							InGameUIGroups.UISubMsgBox_Group.SubMsgBoxShow(true);
							InGameUIGroups.UI_SubPopUp.SetActive(true);
						}
						else
						{
							JsonData Stream = JsonMapper.ToObject(Data);
							// An "Err" error field is only logged and the indicator lowered. The
							// purchase message is not shown.
							if (Stream["error"].Equals("Err"))
							{
								InGameUIGroups.NetDelaySprShow(false);
								Debug.Log(Stream["error"]);
							}
							else
							{
								JsonData jObject = LitJson.JsonMapper.ToObject(Data);
								InGameUIGroups.NetDelaySprShow(false);
								JsonData Install_Data = jObject["DATA"];

								int GameMoney = Convert.ToInt32(Install_Data["MONEY"].ToString());
								int BuyData = Convert.ToInt32(Install_Data["BUYDATA"].ToString());


								InGameUIGroups.UISubMsgBox_Group.SetSubMsgTypeData(SharedData.SUB_MSG_TYPE.ERROR_MSG, -1, Table.Name + ((GameManager.Instance.JapanValue) ? " 購入しました。" : " 을 구매 하였습니다."));
								InGameUIGroups.UISubMsgBox_Group.SubMsgBoxShow(true);

								InGameUIGroups.UI_SubPopUp.SetActive(true);

								InGameUIGroups.UIUserState_Group.UpdateValue = false;
								InGameUIGroups.UIUserState_Group.SetUserMoenyValue(GameMoney);
							}
						}
					}
				));

			}
			);
	}

    /// <summary>
    /// Switches an owned active item on or off. Switching it on first removes every active item
    /// that has the same nonzero Check_Rank, so each rank holds one item. For example, with A (rank
    /// 2) and B (rank 3) active, turning on C (rank 2) removes A and keeps B. Items of rank 0 never
    /// displace others.
    /// </summary>
    private void OnActiveItemEvent(int ItemID)
    {
        ClientItemData BuyItem = GameManager.Instance.PlayerData.UserItemList.Find((ClientItemData data) => { return (int)data.ItemData == ItemID; });;
        ClientActiveItemData Temp = GameManager.Instance.PlayerData.UserActiveItemList.Find((ClientActiveItemData Test) => { return Test.ItemID.Equals(ItemID); });
        // An item the player does not own is ignored, even when it is in the active list.
        if (BuyItem == null)
        {
            return;
        }
        // Items to displace are gathered first and removed afterward, because removing from a List
        // inside its own foreach throws InvalidOperationException.
        List<ClientActiveItemData> FindList = new List<ClientActiveItemData>();
            
        if (Temp != null)
        {
            GameManager.Instance.PlayerData.UserActiveItemList.Remove(Temp);
            if (CurPackageInfo != null)
            {
                CurPackageInfo.ActiveObject(ItemID, false);
            }
        }
        else
        {
            ClientActiveItemData Info = new ClientActiveItemData();
            Info.ItemID = ItemID;
            ItemDataTableDesc UseItem = GameManager.Instance.ItemDataManager.GetItemDataDesc(ItemID);
            foreach (ClientActiveItemData Data in GameManager.Instance.PlayerData.UserActiveItemList)
            {
                ItemDataTableDesc Item = GameManager.Instance.ItemDataManager.GetItemDataDesc(Data.ItemID);
                if (Item == null)
                {
                    continue;
                }
                if (UseItem.Check_Rank == 0)
                {
                    continue;
                }

                /// 랭크 비교
                if (UseItem.Check_Rank != Item.Check_Rank)
                {
                    continue;
                }
                FindList.Add(Data);
            }
            foreach (ClientActiveItemData Data in FindList)
            {
                GameManager.Instance.PlayerData.UserActiveItemList.Remove(Data);
            }
            GameManager.Instance.PlayerData.UserActiveItemList.Add(Info);
            if (CurPackageInfo != null)
            {
                CurPackageInfo.ActiveObject(ItemID, true);
            }
        }

        // The slots of the displaced items are redrawn as well, so their shop entries no longer
        // show as active.
        foreach (ClientActiveItemData Data in FindList)
        {
            InGameUIGroups.UIGroup.Shop_Groups.UIGroup.Item_List.RefreshItemGroup(Data.ItemID);
        }

        InGameUIGroups.UIGroup.Shop_Groups.UIGroup.Item_List.RefreshItemGroup(ItemID);
        // The active list is saved after every change.
        GameManager.GameActiveItemSave();
    }

    /// <summary>
    /// Keeps at most one character effect in AddCharEffectValue, with -1 meaning none. A new item
    /// replaces the current one and redraws both shop entries, and selecting the current item again
    /// clears it. The choice is saved under ADD_EFFECT.
    /// </summary>
    private void OnCharEffectItemEvent(int ItemID)
    {
        ItemDataTableDesc Item = GameManager.Instance.ItemDataManager.GetItemDataDesc(ItemID);
        if (Item == null)
        {
            return;
        }
        if (GameManager.Instance.PlayerData.AddCharEffectValue != ItemID)
        {
            if (GameManager.Instance.PlayerData.AddCharEffectValue == -1)
            {
                GameManager.Instance.PlayerData.AddCharEffectValue = ItemID;
                PlayerData.AddCharEffect("[" + Item.TypeAttr + "]");
                InGameUIGroups.UIGroup.Shop_Groups.UIGroup.Item_List.RefreshItemGroup(ItemID);
            }
            else
            {
                int PastItemID = GameManager.Instance.PlayerData.AddCharEffectValue;
                GameManager.Instance.PlayerData.AddCharEffectValue = ItemID;
                InGameUIGroups.UIGroup.Shop_Groups.UIGroup.Item_List.RefreshItemGroup(PastItemID);
                PlayerData.AddCharEffect("[" + Item.TypeAttr + "]");
                InGameUIGroups.UIGroup.Shop_Groups.UIGroup.Item_List.RefreshItemGroup(ItemID);
            }
        }
        else
        {
            GameManager.Instance.PlayerData.AddCharEffectValue = -1;
            PlayerData.AddCharEffect(null);
            InGameUIGroups.UIGroup.Shop_Groups.UIGroup.Item_List.RefreshItemGroup(ItemID);
        }

        GameManager.Instance.SavePlayerData.SetValue("ADD_EFFECT", GameManager.Instance.PlayerData.AddCharEffectValue);
        GameManager.GameSaveData();
    }

    /// <summary>
    /// In-app purchases, active items and character effects are handled locally. Every other type
    /// posts ITEM_BUY, and the reply's error field names the kind of item bought: STATE_ITEM
    /// changes stats (and rank for RANK items), ETC_ITEM adds to the owned list, and THEMA_ITEM
    /// brings a new package list for the group.
    /// </summary>
    void OnBuyItemEvent(int ItemType, int ItemID, int CostType)
	{
		if (ItemType == (int)SharedData.BUY_ITEM_TYPE.INAPPPURCHASE)
		{
			InAppFloor(ItemID);
			return;
		}
        else if (ItemType == (int)SharedData.BUY_ITEM_TYPE.Active)
        {
            OnActiveItemEvent(ItemID);
            return;
        }
        else if (ItemType == (int)SharedData.BUY_ITEM_TYPE.CHAR_EFFECT)
        {
            OnCharEffectItemEvent(ItemID);
            return;
        }

		WWWForm Params = new WWWForm();
		Params.AddField("ITEM_ID", ItemID);
		Params.AddField("COST_TYPE", CostType);
		InGameUIGroups.NetDelaySprShow(true);
		StartCoroutine(
			Singleton<WebNetworkClient>.Instance.WebPostData(
				"ITEM_BUY",
				Params,
				(Data) =>
				{
					if (Data.Equals(string.Empty))
					{
						InGameUIGroups.NetDelaySprShow(false);

						string msg = "서버와 접속이 끊어졌습니다.\n확인 버튼을 누르면 재접속 합니다.";
						if (GameManager.Instance.JapanValue)
						{
							msg = "サーバーと接続が切れました。\n確認ボタンを押すと再接続します。";
						}
						InGameUIGroups.UISubMsgBox_Group.SetSubMsgTypeData(SharedData.SUB_MSG_TYPE.RECONNECT_MSG, -1, msg);
						InGameUIGroups.UISubMsgBox_Group.SubMsgBoxShow(true);
						InGameUIGroups.UI_SubPopUp.SetActive(true);
					}
					else
					{
						InGameUIGroups.NetDelaySprShow(false);

						JsonData jObject = LitJson.JsonMapper.ToObject(Data);

                        if (jObject["error"].Equals("STATE_ITEM"))
                        {
                            JsonData Install_Data = jObject["DATA"];
                            int hp = Convert.ToInt32(Install_Data["HP"].ToString());
                            int stress = Convert.ToInt32(Install_Data["STRESS"].ToString());
                            int money = Convert.ToInt32(Install_Data["MONEY"].ToString());
                            GameManager.Instance.PlayerData.HP_Value = hp;
                            GameManager.Instance.PlayerData.StressValue = stress;

                            InGameUIGroups.UIUserState_Group.SetUserHPValue(hp);
                            InGameUIGroups.UIUserState_Group.SetUserStressValue(stress);
                            InGameUIGroups.UIUserState_Group.SetUserMoenyValue(money);

                            ItemDataTableDesc Table = GameManager.Instance.ItemDataManager.GetItemDataDesc(ItemID);
                            if (Table == null)
                            {
                                return;
                            }
                            // A RANK item is added once. It raises Rank to the table Value plus
                            // one and reloads the model, so Value 2 gives Rank 3 and the prefab
                            // "[CHAR_RANK_3]".
                            if (Table.TypeAttr.Equals("RANK"))
                            {
                                ItemData BuyItem;
                                BuyItem.ItemIndex = (uint)ItemID;
                                if (GameManager.Instance.PlayerData.UserItemList.Find((ClientItemData temp) => { return temp.ItemData.Equals(BuyItem); }) == null)
                                {
                                    GameManager.Instance.PlayerData.UserItemList.Add(new ClientItemData(BuyItem));
                                    GameManager.Instance.PlayerData.Rank = (uint)(Table.Value + 1);
                                    LoadCharData();
                                    InGameUIGroups.UIGroup.Shop_Groups.UIGroup.Item_List.RefreshItemGroup(ItemID);
                                    InGameUIGroups.UISubMsgBox_Group.PlayerSet(PlayerData);
                                }
                                InGameUIGroups.UIUserState_Group.SetUserMoenyValue(money);
                                InGameUIGroups.UIUserState_Group.UpdateValue = false;
                                InGameUIGroups.UISubMsgBox_Group.SetSubMsgTypeData(SharedData.SUB_MSG_TYPE.RANK_UP_MSG, ItemID);
                                InGameUIGroups.UISubMsgBox_Group.SubMsgBoxShow(true);
                                InGameUIGroups.UI_SubPopUp.SetActive(true);
                            }

                            Debug.Log(jObject["error"].ToString());
						

                        }
						else if (jObject["error"].Equals("ETC_ITEM"))
						{
							JsonData Install_Data = jObject["DATA"];
							int money = Convert.ToInt32(Install_Data["MONEY"].ToString());

							
							InGameUIGroups.UIUserState_Group.SetUserMoenyValue(money);
							ItemDataTableDesc Table = GameManager.Instance.ItemDataManager.GetItemDataDesc(ItemID);
							if (Table == null)
							{
								return;
							}

							InGameUIGroups.UIUserState_Group.SetUserMoenyValue(money);

							InGameUIGroups.UIUserState_Group.UpdateValue = false;
							ItemData BuyItem;
							BuyItem.ItemIndex = (uint)ItemID;
							if (GameManager.Instance.PlayerData.UserItemList.Find((ClientItemData temp) => { return temp.ItemData.Equals(BuyItem); }) == null)
							{
								GameManager.Instance.PlayerData.UserItemList.Add(new ClientItemData(BuyItem));
								InGameUIGroups.UIGroup.Shop_Groups.UIGroup.Item_List.RefreshItemGroup(ItemID);
							}

							Debug.Log(jObject["error"].ToString());
						}
                        else if (jObject["error"].Equals("THEMA_ITEM"))
                        {
                            JsonData Install_Data = jObject["DATA"];
                            // Key names, including PACAKGE_LIST, must match the server's reply
                            // exactly.
                            JsonData PackageList = Install_Data["PACAKGE_LIST"];
                            int GroupID = Convert.ToInt32(jObject["GROUP_ID"].ToString());
                            int money = Convert.ToInt32(jObject["MONEY"].ToString());
                            InGameUIGroups.UIUserState_Group.SetUserMoenyValue(money);
                            InGameUIGroups.UIUserState_Group.UpdateValue = false;
                            int Count = PackageList.Count;
                            List<PackageInfo> List = new List<PackageInfo>();
                            // Builds the package list from the reply in order, so entry i later
                            // fills choice slot i in Rs_PackageListUpdate.
                            for (int i = 0; i < Count; ++i)
                            {
                                JsonData PackageData = PackageList[i];
                                PackageInfo Info;
                                Info.PackageID = (uint)Convert.ToInt32(PackageData["ID"].ToString());
                                Info.Cost = (uint)Convert.ToInt32(PackageData["COST"].ToString());
                                Info.Level = (uint)Convert.ToInt32(PackageData["LEVEL"].ToString());
                                Info.ActiveValue = byte.Parse(PackageData["ACTIVE"].ToString());
                                Info.Item_Check1 = (uint)Convert.ToInt32(PackageData["ITEM_1"].ToString());
                                Info.Item_Check2 = (uint)Convert.ToInt32(PackageData["ITEM_2"].ToString());
                                List.Add(Info);
                            }
                            // Registers the theme item first, then applies the new package list
                            // for GROUP_ID.
                            Rs_Item_Buy(ItemID, (int)SharedData.BUY_ITEM_TYPE.THEMA);
                            Rs_PackageListUpdate(GroupID, List);

                            Debug.Log(jObject["error"].ToString());
                        }
					}
				}
				));
	}


	/// <summary>
	/// The non-packet form of the theme purchase. Outside GROUP_TYPE it shows the reconfirm message
	/// before returning, and its redraws pass true as the third argument of EventRefreshList.
	/// </summary>
	public void Rs_Item_Buy(int ItemID, int Type)
	{
		if (Type != (int)SharedData.BUY_ITEM_TYPE.THEMA)
		{
			InGameUIGroups.UIUserState_Group.UpdateValue = false;
			return;
		}

		ItemData BuyItem;
		BuyItem.ItemIndex = (uint)ItemID;
		if (GameManager.Instance.PlayerData.UserItemList.Find((ClientItemData temp) => { return temp.ItemData.Equals(BuyItem); }) == null)
		{
			GameManager.Instance.PlayerData.UserItemList.Add(new ClientItemData(BuyItem));
			InGameUIGroups.UIGroup.Shop_Groups.UIGroup.Item_List.RefreshItemGroup(ItemID);

			if (SceneDirManager.DirectionData != null)
			{
				/// 새로운 이벤트 생성.
				int GroupID = (int)GameManager.Instance.PlayerData.SelectCharID;
				GroupDataDesc DataDesc = GameManager.Instance.GroupTableManager.GetGroupDataDesc(GroupID);
				ItemDataTableDesc Item = GameManager.Instance.ItemDataManager.GetItemDataDesc((int)BuyItem.ItemIndex);

				/// 테마를 갱신해야 하는 부분인가?
				if (!GameManager.Instance.CurInGameState.Equals(SharedData.INGAME_STATE.GROUP_TYPE))
				{
					InGameUIGroups.UISubMsgBox_Group.SetSubMsgTypeData(SharedData.SUB_MSG_TYPE.ITEM_RECONFIRM_MSG, ItemID);
					InGameUIGroups.UISubMsgBox_Group.SubMsgBoxShow(true);

					InGameUIGroups.UI_SubPopUp.SetActive(true);
					return;
				}
				if (DataDesc.GroupType.ToString().Equals(Item.Time) && InGameUIGroups.UIPackageUI.gameObject.activeSelf)
				{
					if (GameManager.Instance.PlayerPackageList.PackageList != null)
					{
						ClientPackageInfo FindInfo = null;
						FindInfo = GameManager.Instance.PlayerPackageList.PackageList.Find((ClientPackageInfo Temp) => { return Temp.PackageID == (uint)Item.TargetLinkID; });
						if (FindInfo != null)
						{
							FindInfo.ActiveValue = 1;
						}
					}
					InGameUIGroups.EventRefreshList(SceneDirManager.DirectionData.SelectDataList, PlayerData, true);
					
				}
			}
		}

		InGameUIGroups.UISubMsgBox_Group.SetSubMsgTypeData(SharedData.SUB_MSG_TYPE.ITEM_RECONFIRM_MSG, ItemID);
		InGameUIGroups.UISubMsgBox_Group.SubMsgBoxShow(true);

		InGameUIGroups.UI_SubPopUp.SetActive(true);
	}
	/// <summary>
	/// The non-packet form of the package refresh. A GroupID other than SelectCharID is ignored,
	/// and slot i takes List[i] when the package has a table row.
	/// </summary>
	public void Rs_PackageListUpdate(int GroupID, List<PackageInfo> List)
	{
		if (GroupID != (long)GameManager.Instance.PlayerData.SelectCharID)
		{
			return;
		}
		GameManager.Instance.PlayerPackageList = new RS_ClientPacakge_Info(List);
		for (int i = 0; i < List.Count; ++i)
		{
			PackageDataDesc Desc = GameManager.Instance.PackageTableManager.GetPackageDataDesc((int)List[i].PackageID);
			if (Desc == null)
			{
				continue;
			}
			SceneDirManager.DirectionData.SelectDataList[i].PackageID = (int)List[i].PackageID;
			SceneDirManager.DirectionData.SelectDataList[i].SelectString = Desc.Name;
		}

		if (InGameUIGroups.UIPackageUI.gameObject.activeSelf)
		{
			InGameUIGroups.EventRefreshList(SceneDirManager.DirectionData.SelectDataList, PlayerData, true);
		}
	}

	void OnDirDataEnd()
	{
		// Runs when the direction data ends, and shows the result group's exit.
		InGameUIGroups.UIResult_Group.ExitShow();
	}

	void OnCharSprNumber(int Number)
	{

	}
	/// <summary>
	/// Waits Time seconds (default 3) in scaled time and then runs NextState. A null action only
	/// waits.
	/// </summary>
	IEnumerator ChangeSceneDelay(System.Action NextState, float Time = 3.0f)
	{
		yield return new WaitForSeconds(Time);
		if (null != NextState)
		{
			NextState();
		}
	}

	/// 이벤트 슬롯 선택 처리..
	void SendSelectSlot(int Slot)
	{
		uint PackageID = GameManager.Instance.PlayerPackageList.PackageList[Slot - 1].PackageID;
		PackageDataDesc Desc = GameManager.Instance.PackageTableManager.GetPackageDataDesc((int)PackageID);
		if (Desc == null)
		{
			return;
		}
		if (GameManager.Instance.GameMoney < Desc.Cost)
		{
            InGameUIGroups.UISubMsgBox_Group.SetSubMsgTypeData(SharedData.SUB_MSG_TYPE.ERROR_MSG, -1, (GameManager.Instance.JapanValue) ? "ゲームゴールドが足りません" : "게임 머니가 부족합니다.");
			InGameUIGroups.UISubMsgBox_Group.SubMsgBoxShow(true);
			InGameUIGroups.UI_SubPopUp.SetActive(true);
			return;
		}

		// IsLockPacket blocks a second selection while a select or event request is outstanding.
		if (ClientWebNetWork.Instance.IsLockPacket())
		{
			return;
		}

		WWWForm Param = new WWWForm();
		Param.AddField("SELECT_ID", (int)PackageID);

		InGameUIGroups.UIPackageUI.ColliderEnable(false);

		ClientWebNetWork.Instance.LockPacket(true);
		InGameUIGroups.NetDelaySprShow(true);
		StartCoroutine(
			Singleton<WebNetworkClient>.Instance.WebPostData(
				"PACKAGE_SELECT",
				Param,
				(Data) =>
				{
					if (Data.Equals(string.Empty))
					{
						InGameUIGroups.NetDelaySprShow(false);

						string msg = "서버와 접속이 끊어졌습니다.\n확인 버튼을 누르면 재접속 합니다.";
						if (GameManager.Instance.JapanValue)
						{
							msg = "サーバーと接続が切れました。\n確認ボタンを押すと再接続します。";
						}
						InGameUIGroups.UISubMsgBox_Group.SetSubMsgTypeData(SharedData.SUB_MSG_TYPE.RECONNECT_MSG, -1, msg);
						InGameUIGroups.UISubMsgBox_Group.SubMsgBoxShow(true);
						InGameUIGroups.UI_SubPopUp.SetActive(true);
						InGameUIGroups.UIPackageUI.ColliderEnable(true);
						ClientWebNetWork.Instance.LockPacket(false);
					}
					else
					{
						InGameUIGroups.NetDelaySprShow(false);

                        // The tutorial is cleared for any non-empty reply, including rejected
                        // ones.
                        TutorialUIGroup.CurTutorialClear();
						JsonData jObject = LitJson.JsonMapper.ToObject(Data);

						if (!jObject["error"].Equals(string.Empty))
						{
							Debug.Log(jObject["error"].ToString());
							InGameUIGroups.UIPackageUI.ColliderEnable(true);
							ClientWebNetWork.Instance.LockPacket(false);
							return;
						}
						
						JsonData Install_Data = jObject["DATA"];

						NetSitePackage(jObject, Install_Data, (int)PackageID);
						ClientWebNetWork.Instance.LockPacket(false);
					}
				}
				));
	}

	/// <summary>
	/// Applies a package-select or site-event reply. KIND_LIST holds the event's result ids,
	/// top-level fields carry the event id, money, tutorial numbers and quest counter, and the
	/// scene change starts at once through SelectPackage. EventInfo runs 1.5 seconds later,
	/// followed by recording PackageID and, for an INGAME_SAVE state, loading the event character.
	/// </summary>
	void NetSitePackage(JsonData jObject, JsonData Install_Data, int PackageID)
	{
		JsonData KindList = Install_Data["KIND_LIST"];
		int EventID = Convert.ToInt32(jObject["EVENT_ID"].ToString());
		int MONEY = Convert.ToInt32(jObject["MONEY"].ToString());
		int Count = KindList.Count;
		InGameUIGroups.CurEventID = EventID;
		List<int> ID_List = new List<int>();
		for (int i = 0; i < Count; ++i)
		{
			JsonData KindValue = KindList[i];
			int ID = Convert.ToInt32(KindValue["ID"].ToString());
			ID_List.Add(ID);

		}
        InGameUIGroups.UIUserState_Group.SetUserMoenyValue(MONEY);

		GameManager.Instance.TutorialNumber = Convert.ToInt32(jObject["TUTONUMBER"].ToString());
		GameManager.Instance.ServerTutoNumber = GameManager.Instance.TutorialNumber;

		GameManager.Instance.PlayerData.QuestEventCount = Convert.ToInt32(jObject["QUESTEVENTCOUNT"].ToString());
		if (GameManager.CheckQuestList(GameManager.Instance.PlayerData.UserQuestList))
		{
			GameManager.Instance.QuestNewValue = true;
		}
		else
		{
			GameManager.Instance.QuestNewValue = false;
		}	
		SelectPackage(PackageID, EventID, ID_List);
		StartCoroutine(
			ChangeSceneDelay(() =>
				{
					EventDataDesc Desc = GameManager.Instance.EventTableManager.GetEventDataDesc(EventID);
					if (Desc != null)
					{
						InGameUIGroups.UIEvent_Group.SetTitleName(Desc.TitleName);
					}
					EventInfo(EventID, ID_List);
					// PackageID is written after EventInfo, because EventInfo moves each slot's
					// previous PackageID into ResultSprAni and sets the slot to -1.
					SceneDirManager.DirectionData.PackageID = PackageID;
					ID_List = null;
					if (DB_Data.State == (int)SharedData.DIE_STATE.INGAME_SAVE)
					{
						LoadCharData(true);
					}
					InGameUIGroups.UIPackageUI.ColliderEnable(true);
				}
			, 1.5f)
		);
	}
	/// <summary>
	/// Refreshes the server session from the saved ID. On a device an empty ID aborts, and every
	/// "g" is removed from the ID, so "g12g3" becomes "123". The cookie is cleared before REFRESH.
	/// A successful reply releases the packet lock and may start a group or retry the restart.
	/// </summary>
	void ReConnectSend(bool Groupstart = false, bool RestartValue = false)
	{
		string code = GameManager.Instance.SaveData.GetValueString("DEFAULT_INPUT");
		string newPassword = code;
		string id = string.Empty;
		id = GameManager.Instance.SavePlayerData.GetValueString("ID");
		if (Application.platform != RuntimePlatform.WindowsEditor)
		{
			if (id.Equals(string.Empty))
			{
				return;
			}
			if (id.Contains("g"))
			{
				id = id.Replace("g", string.Empty);
			}
		}
		else
		{
			id = GameManager.Instance.SavePlayerData.GetValueString("ID");
		}
        GameManager.Instance.Cookie = null;/// 쿠키도 갱신
        WWWForm Params = new WWWForm();
		Params.AddField("USER_KEY", id);
		Params.AddField("TUTONUMBER", GameManager.Instance.ServerTutoNumber);
		InGameUIGroups.NetDelaySprShow(true);
		StartCoroutine(Singleton<WebNetworkClient>.Instance.WebPostData(
			"REFRESH",
			Params,
			(Data) =>
			{
                if (Data.Equals(string.Empty))
				{
					InGameUIGroups.NetDelaySprShow(false);

					SharedData.SUB_MSG_TYPE type = SharedData.SUB_MSG_TYPE.ERROR_MSG;
					if (Groupstart)
					{
						type = SharedData.SUB_MSG_TYPE.NET_GROUP_START_MSG;
					}
					string msg = "서버와 접속이 끊어졌습니다.\n확인 버튼을 누르면 재접속 합니다.";
					if (GameManager.Instance.JapanValue)
					{
						msg = "サーバーと接続が切れました。\n確認ボタンを押すと再接続します。";
					}
                    InGameUIGroups.UISubMsgBox_Group.SetSubMsgTypeData(type, -1, msg);
					// The message type is always updated, but the box is shown only if it is not
					// already open, so a repeat failure does not reopen it.
					if (!InGameUIGroups.UISubMsgBox_Group.gameObject.activeSelf)
					{
						InGameUIGroups.UISubMsgBox_Group.SubMsgBoxShow(true);
					}
					InGameUIGroups.UI_SubPopUp.SetActive(true);
				}
				else
				{
					InGameUIGroups.NetDelaySprShow(false);
					
					JsonData jObject = LitJson.JsonMapper.ToObject(Data);
					// An ERROR_RESTART_APP reply is only logged, and the packet lock is not
					// released in that case.
					if (jObject["error"].Equals("ERROR_RESTART_APP"))
					{
						Debug.Log(jObject["error"].ToString());
						return;
					}
					ClientWebNetWork.Instance.LockPacket(false);

					if (Groupstart)
					{
						GroupStartEvent();
					}
					if (RestartValue)
					{
						RestartEvent(-1, -1);
					}
				}
			}
			));
				
	}
	/// 캐릭터의 이벤트 선택 지점 연결 ㅡㅅㅡ;;..
	void EventResultDir(int ResultID, int Slot)
	{
		InGameUIGroups.SelectDlgShow(false);

		string EventComment = string.Empty;
		SceneDirManager.SaveSelectSlot(Slot + 1);
		SceneDirManager.GetResultInfo(ref EventComment);

		InGameUIGroups.CommentValueString(EventComment);
		GameManager.Instance.PlayerPackageList = null;
		InGameUIGroups.UIUserState_Group.UpdateValue = true;

		/// 결과 가져옴..
		ResultTableDesc Desc = GameManager.Instance.ResultTableManager.GetResultDataDesc(ResultID);

		if (Desc != null)
		{
			SceneDirManager.CurDirResultStringDataInit(Desc.DirDatID);
		}

		Dir_Data.DirStringData Data = SceneDirManager.GetResulttString();


		if (Data == null)
		{
			ResultUIData();
			InGameUIGroups.UITalk_Group.TalkUIShow(false);
			return;
		}
		else
		{
			if (Data.StringValue.Equals(string.Empty))
			{
				ResultUIData();
				InGameUIGroups.UITalk_Group.TalkUIShow(false);
				return;
			}
			else
			{
				string CharIDName = (Data.Target == true) ? NpcData.NameID : GameManager.Instance.UserName;
				InGameUIGroups.UITalk_Group.TalkNameLable(CharIDName);
				InGameUIGroups.HomeGroupStart(Data.StringValue, Data.Target);
			}
		}
		GameManager.Instance.CurInGameState = SharedData.INGAME_STATE.RESULT_TYPE;
	}

	//1. 선택지에서 결과나올때까지...
	void SendSelectEventSlot(int Slot)
	{
		GameViewGroups.ShakeCamera();
		int ResultID = SceneDirManager.DirectionData.SelectDataList[Slot - 1].ResultIndex;

		WWWForm Param = new WWWForm();
		Param.AddField("SELECT_ID", ResultID);
		Param.AddField("PACKAGE_ID", SceneDirManager.DirectionData.PackageID);
		Param.AddField("EVENT_ID", SceneDirManager.DirectionData.EventID);
		InGameUIGroups.NetDelaySprShow(true);
		ClientWebNetWork.Instance.LockPacket(true);
		StartCoroutine(
			Singleton<WebNetworkClient>.Instance.WebPostData(
				"EVENT_SELECT",
				Param,
				(Data) =>
				{
					if (Data.Equals(string.Empty))
					{
						string msg = "서버와 접속이 끊어졌습니다.\n확인 버튼을 누르면 재접속 합니다.";
						if (GameManager.Instance.JapanValue)
						{
							msg = "サーバーと接続が切れました。\n確認ボタンを押すと再接続します。";
						}
						InGameUIGroups.UISubMsgBox_Group.SetSubMsgTypeData(SharedData.SUB_MSG_TYPE.RECONNECT_MSG, -1, msg);
						InGameUIGroups.UISubMsgBox_Group.SubMsgBoxShow(true);
						InGameUIGroups.UI_SubPopUp.SetActive(true);
						ClientWebNetWork.Instance.LockPacket(false);
						InGameUIGroups.NetDelaySprShow(false);
					}
					else
					{
						JsonData jObject = LitJson.JsonMapper.ToObject(Data);
						JsonData Install_Data = jObject["DATA"];
						if (jObject["error"].Equals("ERR"))
						{
							Debug.Log(jObject["error"].ToString());
							ClientWebNetWork.Instance.LockPacket(false);
							InGameUIGroups.NetDelaySprShow(false);
							return;
						}
						if (jObject["error"].Equals("NEXT_GROUP"))
						{
							NetNextGroup(jObject, Install_Data, Slot, ResultID);
						}
                        TutorialUIGroup.CurTutorialClear();
						ClientWebNetWork.Instance.LockPacket(false);
						InGameUIGroups.NetDelaySprShow(false);
					}

				}
				));

		// 캐릭터에게 명령하기.
		PlayerData.SetSequenceAni(SharedData.ANISTATE.IDLE, false);

	}


	/// <summary>
	/// Applies an event-select outcome. Header is the whole reply and Data is its DATA object, so
	/// level, tutorial and group fields come from Header while stats and rewards come from Data.
	/// DB_Data is refilled for the later live or death decision. When HP_Value, Stress_Value and
	/// Prob_Value are all 0 the DieValue flag is set, and otherwise the reward deltas are cleared.
	/// EventResultDir then plays the result with a 0-based slot.
	/// </summary>
	void NetNextGroup(JsonData Header, JsonData Data, int Slot, int ResultID)
	{

        int OnDayLive = Convert.ToInt32(Header["ONE_DAY_LIVE"].ToString());
        int DieID = Convert.ToInt32(Header["DIE_ID"].ToString());
		JsonData Install_Data = Header["DATA"];
		int HP = Convert.ToInt32(Data["HP"].ToString());
		int Stress = Convert.ToInt32(Data["STRESS"].ToString());
		int MONEY = Convert.ToInt32(Data["MONEY"].ToString());
        

        DB_Data.Die_ID = DieID;
        DB_Data.ResultID = ResultID;
        DB_Data.Event_ID = SceneDirManager.DirectionData.EventID;

        DB_Data.QuizValue = Convert.ToInt32(Data["QUIZ"].ToString());
        DB_Data.DEAD_Exp = Convert.ToInt32(Data["DIE_EXP"].ToString());
        DB_Data.AdsFlag = Convert.ToInt32(Data["ADS_FLAG"].ToString());
        DB_Data.HP_Plus = Convert.ToInt32(Data["REWARD_HP_PLUS"].ToString());
        DB_Data.HP_Mins = Convert.ToInt32(Data["REWARD_HP_MINUS"].ToString());
        // The key names, including REWAR_STRESS_PLUS, are read exactly as the server sends them.
        DB_Data.Stress_Plus = Convert.ToInt32(Data["REWAR_STRESS_PLUS"].ToString());
        DB_Data.Stress_Minus = Convert.ToInt32(Data["REWARD_STRESS_MINUS"].ToString());

        DB_Data.HP_Value = Convert.ToInt32(Data["HP_VALUE"].ToString());
		DB_Data.Stress_Value = Convert.ToInt32(Data["STRESS_VALUE"].ToString());
		DB_Data.Prob_Value = Convert.ToInt32(Data["PROB_VALUE"].ToString());
	
		DB_Data.NextGroupID = Convert.ToInt32(Header["NEXT_GROUPID"].ToString());
		DB_Data.State = Convert.ToInt32(Header["STATE"].ToString());
		DB_Data.RewardMoney = Convert.ToInt32(Data["REWARD"].ToString());
		DB_Data.LiveGrade = Convert.ToInt32(Install_Data["LIVEGRADE"].ToString());
		DB_Data.OneDayValue = OnDayLive;
		DB_Data.LV = Convert.ToInt32(Header["LV"].ToString());
		// ExpPer is parsed as float and truncated, so "42.9" gives 42.
		DB_Data.EXP_PER = (int)(float.Parse(Header["ExpPer"].ToString()));

		GameManager.Instance.PlayerData.QuestLiveCount = Convert.ToInt32(Header["LIVECOUNT"].ToString());
		GameManager.Instance.PlayerData.QuestStarCount = Convert.ToInt32(Header["STARCOUNT"].ToString());
        LvUpReward = 0;
        LvUpReward = Convert.ToInt32(Header["LVUP_REWARDMONEY"].ToString());
        GameManager.Instance.TutorialNumber = Convert.ToInt32(Header["TUTONUMBER"].ToString());
        GameManager.Instance.ServerTutoNumber = Convert.ToInt32(Header["SERVERTUTONUMBER"].ToString());

		bool DieValue = false;
		if (DB_Data.HP_Value == 0 && DB_Data.Stress_Value == 0 && DB_Data.Prob_Value == 0)
		{
			DieValue = true;

			if (GameManager.CheckQuestList(GameManager.Instance.PlayerData.UserQuestList))
			{
				GameManager.Instance.QuestNewValue = true;
				Debug.Log("Update Quest");
			}
			else
			{
				GameManager.Instance.QuestNewValue = false;
			}
			
		}
		else
		{
			DB_Data.HP_Plus = 0;
			DB_Data.HP_Mins = 0;
			DB_Data.Stress_Plus = 0;
			DB_Data.Stress_Minus = 0;
		}

        // The ads flag reaches the message box only when the DieValue flag is false. Otherwise 0
        // is passed.
        int AdsFlag = 0;
        if (!DieValue)
        {
            AdsFlag = DB_Data.AdsFlag;
        }
        InGameUIGroups.MsgBoxSetData(DieValue, -1, AdsFlag, -1, 0, DB_Data.Event_ID, -1, true, DB_Data.QuizValue, ResultID);


        if (DieValue)
        {
            // Shows the money change against the current GameMoney. A reply of 900 against 1000
            // shows -100.
            int Value = MONEY - (int)GameManager.Instance.GameMoney;
            InGameUIGroups.UIMsgBox_Group.UpdateValue = false;
            InGameUIGroups.UIMsgBox_Group.EventInfo(HP, Stress, Value, DB_Data.HP_Plus, DB_Data.HP_Mins, DB_Data.Stress_Plus, DB_Data.Stress_Minus);
            InGameUIGroups.UIUserState_Group.UpdateValue = false;
            InGameUIGroups.UIUserState_Group.SetUserMoenyValue(MONEY);
        }
        else
        {
            InGameUIGroups.UIMsgBox_Group.UpdateValue = false;
            InGameUIGroups.UIMsgBox_Group.EventInfo(HP, Stress, DB_Data.RewardMoney, 0, 0, 0, 0);
            int PackageID = SceneDirManager.DirectionData.PackageID;
            PackageDataDesc Desc = GameManager.Instance.PackageTableManager.GetPackageDataDesc(PackageID);
            if (Desc != null)
            {
                // Results from SITE packages cannot be revived, so the revival button is disabled.
                if (Desc.Time.Equals("SITE"))
                {
                    InGameUIGroups.UIMsgBox_Group.RevivalBtnEnable(false);
                }
            }
        }
        InGameUIGroups.UIUserState_Group.SetUserHPValue(HP);
        InGameUIGroups.UIUserState_Group.SetUserStressValue(Stress);

        EventResultDir(ResultID, Slot - 1);
	}

	/// 라이브성공시.. 경험치 갱신.
	void LiveExpUpdate()
	{
		/// 레벨의 변경된 폭만큼 넘겨준다.
		DirLvCount = DB_Data.LV - (int)GameManager.Instance.PlayerData.Level;
		GameManager.Instance.PlayerData.Level = (uint)DB_Data.LV; /// 레벨 갱신
		InGameUIGroups.UIUserState_Group.SetUserExpPersent(DirLvCount, DB_Data.EXP_PER);
		InGameUIGroups.UIUserState_Group.ExpUpdateValue = true;
	}

    /// <summary>
    /// Raises the theme level of a package slot. Slot is 1-based. The cost is LevelCostList[Slot -
    /// 1] of the row for the theme's current level, so slot 2 at level 5 uses the second cost of
    /// the level-5 row. On success the level is raised locally, saved, and the list redrawn.
    /// </summary>
    void OnPackageUpEvent(int Slot)
    {

        ClientPackageInfo CheckInfo = GameManager.Instance.PlayerPackageList.PackageList[Slot - 1];
        if (CheckInfo == null)
        {
            return;
        }
        ClientThemaData UserThemaDataFind = GameManager.Instance.PlayerData.UserThemaList.Find((ClientThemaData Temp) => { return Temp.PackageID == (long)CheckInfo.PackageID; });
        if (UserThemaDataFind == null)
        {
            return;
        }
        ThemaLvDataDesc Desc = GameManager.Instance.ThemaLvManager.GetThemaLvDataDesc((int)UserThemaDataFind.Level);
        if (Desc == null)
        {
            return;
        }
        WWWForm Params = new WWWForm();
        Params.AddField("MONEY", Desc.LevelCostList[Slot - 1]);

        InGameUIGroups.NetDelaySprShow(true);
        StartCoroutine(
            Singleton<WebNetworkClient>.Instance.WebPostData(
                "THEMA_UP",
                Params,
                (Data) =>
                {
                    if (Data.Equals(string.Empty))
                    {
                        InGameUIGroups.NetDelaySprShow(false);

                        string msg = "서버와 접속이 끊어졌습니다.\n확인 버튼을 누르면 재접속 합니다.";
                        if (GameManager.Instance.JapanValue)
                        {
                            msg = "サーバーと接続が切れました。\n確認ボタンを押すと再接続します。";
                        }
                        InGameUIGroups.UISubMsgBox_Group.SetSubMsgTypeData(SharedData.SUB_MSG_TYPE.RECONNECT_MSG, -1, msg);
                        InGameUIGroups.UISubMsgBox_Group.SubMsgBoxShow(true);
                        InGameUIGroups.UI_SubPopUp.SetActive(true);
                    }
                    else
                    {
                        InGameUIGroups.NetDelaySprShow(false);

                        JsonData jObject = LitJson.JsonMapper.ToObject(Data);

                        InGameUIGroups.NetDelaySprShow(false);

                        JsonData Install_Data = jObject["DATA"];


                        int Money = Convert.ToInt32(Install_Data["MONEY"].ToString());

                        InGameUIGroups.UIUserState_Group.UpdateValue = false;
                        InGameUIGroups.UIUserState_Group.SetUserMoenyValue(Money);

                        // The server receives only the money, and the level step is kept on the
                        // client and saved with GameThemaDataSave.
                        UserThemaDataFind.Level += 1;
                        GameManager.GameThemaDataSave();
                        GameManager.SetPlayerThemaData();

                        InGameUIGroups.EventRefreshList(SceneDirManager.DirectionData.SelectDataList, PlayerData, true);
                    }
                }
            ));
    }

	/// 캐릭터 사이드 패키지 선택시..
	void OnSelectPackageEvent(int Slot)
	{

		ClientPackageInfo CheckInfo = GameManager.Instance.PlayerPackageList.PackageList[Slot - 1];
		if (CheckInfo == null)
		{
			return;
		}
		/// 아이템 체크시
		ItemDataTableDesc Temp = null;
		if (CheckInfo.Item_Check1 != 0)
		{
			Temp = GameManager.Instance.ItemDataManager.GetItemDataDesc((int)CheckInfo.Item_Check1);
			if (Temp == null)
			{
				return;
			}
		}
		SendSelectSlot(Slot);
	}
	/// <summary>
	/// Theme levels stop at 99. Otherwise the slot is passed to PACKAGE_UP_SELECT_MSG for
	/// confirmation.
	/// </summary>
	void OnUpPackageSelectSlot(int Slot)
	{
		ClientPackageInfo CheckInfo = GameManager.Instance.PlayerPackageList.PackageList[Slot - 1];
		if (CheckInfo == null)
		{
			return;
		}
		ClientThemaData UserThemaDataFind = GameManager.Instance.PlayerData.UserThemaList.Find((ClientThemaData Temp) => { return Temp.PackageID == (long)CheckInfo.PackageID; });
		if (UserThemaDataFind == null)
		{
			return;
		}

		if (UserThemaDataFind.Level >= 99)
		{
			InGameUIGroups.UISubMsgBox_Group.SetSubMsgTypeData(SharedData.SUB_MSG_TYPE.ERROR_MSG, -1, "테마 레벨이 맥스입니다.");
			InGameUIGroups.UISubMsgBox_Group.SubMsgBoxShow(true);
			InGameUIGroups.UI_SubPopUp.SetActive(true);
			return;
		}
		InGameUIGroups.UISubMsgBox_Group.SetSubMsgTypeData(SharedData.SUB_MSG_TYPE.PACKAGE_UP_SELECT_MSG, Slot);
		InGameUIGroups.UISubMsgBox_Group.SubMsgBoxShow(true);
		InGameUIGroups.UI_SubPopUp.SetActive(true);
	}

    /// <summary>
    /// PlayerPackageList decides the meaning of a slot click. A non-null list is a package choice
    /// that needs confirmation, and a null list, cleared by event setup or a result, sends the
    /// event choice at once.
    /// </summary>
    void OnDirSelectSlot(int Slot)
    {
        if (GameManager.Instance.PlayerPackageList != null)
        {
            InGameUIGroups.UISubMsgBox_Group.SetSubMsgTypeData(SharedData.SUB_MSG_TYPE.PACKAGE_SELECT_MSG, Slot);
            InGameUIGroups.UISubMsgBox_Group.SubMsgBoxShow(true);
            InGameUIGroups.UI_SubPopUp.SetActive(true);
            PlayerData.SetSequenceAni(SharedData.ANISTATE.IDLE, false);
        }
        else
        {
            SendSelectEventSlot(Slot);
        }
    }
	void SelectMiddleDirStart()
	{
		InGameUIGroups.MiddleDirectionShow(true);
		InGameUIGroups.SelectValueShow(false);
	}

    /// <summary>
    /// Runs when the fade finishes: it hides the ad popup layer and activates the characters.
    /// </summary>
    void OnFadeOutEvent()
    {
        PopUpScene.SetActive(false);
        SceneDirManager.CharActive();
    }

	/// 유저정보 받아오기..
	public void InitUserInfoEvent(bool Value)
	{
		if (Value)
		{
			return;
		}
		/// 테마 정보 검색
		/// 테마 검색.. 없으면 초기화 해줌..
		string ThemaInfoValue = PlayerPrefs.GetString("THEMAINFO");
		if (!string.IsNullOrEmpty(ThemaInfoValue))
		{
			GameManager.SetPlayerThemaData();
		}
		else
		{
			// _dataTable is walked as a non-generic dictionary, so each entry's Value is cast to
			// GroupDataDesc.
			foreach (DictionaryEntry Temp in GameManager.Instance.GroupTableManager._dataTable)
			{
				GroupDataDesc groupDesc = Temp.Value as GroupDataDesc;
				for (int i = 0; i < groupDesc.PackageList.Count; ++i)
				{
					ClientThemaData Data = new ClientThemaData();
					Data.PackageID = groupDesc.PackageList[i];
					Data.Level = 1;
					GameManager.Instance.PlayerData.UserThemaList.Add(Data);
				}
			}
			GameManager.GameThemaDataSave();
			GameManager.SetPlayerThemaData();
		}
		ActiveAdFlag = false;
		InGameUIGroups.NetDelaySprShow(false);
		GroupStartEvent(true);
	}

	/// 그룹 데이터 받기..
	public void GroupSceneStart(int GroupID, List<PackageInfo> List)
	{
		if (!GameManager.Instance.CurInGameState.Equals(SharedData.INGAME_STATE.RESULT_SUCC))
		{
			return;
		}

		GameManager.Instance.PlayerPackageList = null;
		GameManager.Instance.PlayerPackageList = new RS_ClientPacakge_Info(List);
		SceneDirManager.DirectionStart();

		GroupDataDesc Desc = GameManager.Instance.GroupTableManager.GetGroupDataDesc(GroupID);
		if (Desc == null)
		{
			return;
		}

		if (!Desc.GroupType.Equals(SharedData.PACKAGE_TYPE.MORNING))
		{
			OnGroupDataSceneEffectShow(Desc);
		}
		else
		{
			/// 최초 눈 뜨기..
			InGameUIGroups.TitleAphaStart(true);
			OnFadeInOutGroupDataSceneEffectShow(Desc);
			InGameUIGroups.FadeInOutSceneEffect();
		}
	}

	/// <summary>
	/// Asks the server for the next group, unless a packet is locked. An INGAME_SAVE state goes
	/// straight into the site event through SITE_EVENT and NetSitePackage. Otherwise GAME_START
	/// returns the group, the pending event reward and the package list. An empty reply calls
	/// ReConnectSend(true), whose success calls this method again. The player's IDLE animation is
	/// set right away, before any reply.
	/// </summary>
	public void GroupStartEvent(bool Init = false)
	{
        if (ClientWebNetWork.Instance.IsLockPacket())
        {
            return;
        }
		if (DB_Data != null && DB_Data.State == (int)SharedData.DIE_STATE.INGAME_SAVE)
		{
                WWWForm Params = new WWWForm();
                int PackageID = (int)SharedData.CONNECT_PACKAGE_ID.SITE_IN_PACKAGE;
				Params.AddField("SITE", PackageID);
				InGameUIGroups.NetDelaySprShow(true);

				StartCoroutine(
				Singleton<WebNetworkClient>.Instance.WebPostData(
					"SITE_EVENT",
					Params,
					(Data) =>
					{
						if (Data.Equals(string.Empty))
						{
							InGameUIGroups.NetDelaySprShow(false);
							ReConnectSend(true);
						}
						else
						{
							InGameUIGroups.NetDelaySprShow(false);
							JsonData jObject = LitJson.JsonMapper.ToObject(Data);
							if (!jObject["error"].Equals(string.Empty))
							{
								Debug.Log(jObject["error"].ToString());
								return;
							}
							
							JsonData Install_Data = jObject["DATA"];
							NetSitePackage(jObject, Install_Data, PackageID);
						}
					}
					
					));
            }
            else
            {
                WWWForm Params = new WWWForm();
                Params.AddField("GameStart", 0);
                InGameUIGroups.NetDelaySprShow(true);


                StartCoroutine(
                Singleton<WebNetworkClient>.Instance.WebPostData(
                    "GAME_START",
                    Params,
                    (Data) =>
                    {
                        if (Data.Equals(string.Empty))
                        {
                            ReConnectSend(true);
                        }
                        else
                        {
                            InGameUIGroups.NetDelaySprShow(false);
                            JsonData jObject = LitJson.JsonMapper.ToObject(Data);
                            if (!jObject["error"].Equals(string.Empty))
                            {
                                Debug.Log(jObject["error"].ToString());
                                return;
                            }
                           
                            JsonData Install_Data = jObject["DATA"];
                            JsonData PackageList = Install_Data["PACAKGE_LIST"];
                            int GroupID = Convert.ToInt32(jObject["GROUP_ID"].ToString());

                            // EVENT_REWARD is parsed as float and truncated into the pending
                            // reward that OnRewardMoneyEvent offers.
                            GameManager.Instance.AddEventMoney = (int)(float.Parse(jObject["EVENT_REWARD"].ToString()));
                            GameManager.Instance.RewardEventCount = Convert.ToInt32(jObject["REWARD_EVENTCOUNT"].ToString());
                            
                            InGameUIGroups.SetDayReward();

                            int Count = PackageList.Count;
                            GroupDataDesc desc = GameManager.Instance.GroupTableManager.GetGroupDataDesc(GroupID);
                            List<PackageInfo> List = new List<PackageInfo>();
                            for (int i = 0; i < Count; ++i)
                            {
                                JsonData PackageData = PackageList[i];
                                PackageInfo Info;
                                // Package ids come from the group table's PackageList in the same
                                // order as the reply. The cost, active flag and items come from
                                // the reply, and the level comes from the user's theme list (1
                                // when missing). The table list must be at least as long as the
                                // reply's list.
                                Info.PackageID = (uint)desc.PackageList[i];
                                Info.Cost = (uint)Convert.ToInt32(PackageData["COST"].ToString());

                                ClientThemaData UserThemaDataFind = GameManager.Instance.PlayerData.UserThemaList.Find((ClientThemaData Temp) => { return Temp.PackageID == (long)Info.PackageID; });
                                Info.Level = (uint)((UserThemaDataFind == null) ? 1 : UserThemaDataFind.Level);

                                Info.ActiveValue = byte.Parse(PackageData["ACTIVE"].ToString());
                                Info.Item_Check1 = (uint)Convert.ToInt32(PackageData["ITEM_1"].ToString());
                                Info.Item_Check2 = (uint)Convert.ToInt32(PackageData["ITEM_2"].ToString());
                                List.Add(Info);
                            }
            
                            GameManager.Instance.PlayerData.SelectCharID = (uint)GroupID;
                            // On the first start the model is loaded and the state set to
                            // RESULT_SUCC before GroupSceneStart, whose state check would
                            // otherwise reject the group.
                            if (Init)
                            {
                                LoadCharData();
                                InGameUIGroups.GameStartDir(Init);
                                GameManager.Instance.CurInGameState = SharedData.INGAME_STATE.RESULT_SUCC;
                            }
                            GroupSceneStart(GroupID, List);
                            InGameUIGroups.SetDayReward();

                        }
                    }
                    ));
            }
		if (PlayerData != null)
		{
			PlayerData.SetSequenceAni(SharedData.ANISTATE.IDLE, false);
		}
	}
	/// <summary>
	/// Starts play from the title. GroupStartEvent only sends a request, so in INIT_GAME_TYPE the
	/// model load and the switch to RESULT_SUCC below happen before the GAME_START reply, which
	/// loads the model again in its own Init branch.
	/// </summary>
	public void GameStartEvent()
	{
		bool Init = false;
		if (GameManager.Instance.CurInGameState.Equals(SharedData.INGAME_STATE.INIT_GAME_TYPE))
		{
			Init = true;
		}
		InGameUIGroups.GameStartDir(Init);
		GroupStartEvent(Init);
		if (!GameManager.Instance.CurInGameState.Equals(SharedData.INGAME_STATE.INIT_GAME_TYPE))
		{
			return;
		}
		LoadCharData();
		GameManager.Instance.CurInGameState = SharedData.INGAME_STATE.RESULT_SUCC;
	}

	/// <summary>
	/// Only deactivates each map; the objects stay pooled.
	/// </summary>
	private void MapResourcePoolAllHide()
	{
		foreach (KeyValuePair<string, PackageDataInfo> Data in ResourcePoolList)
		{
			Data.Value.gameObject.SetActive(false);
		}
	}

	private void NpcResourcePoolAllHide()
	{
		foreach (KeyValuePair<int, SequenceList> Data in ResourcePoolNpcList)
		{
			Data.Value.gameObject.SetActive(false);
		}
	}
	/// <summary>
	/// Swaps the background track only when the requested name differs from the current sound
	/// object's name, so repeating a map keeps its music playing. The UI camera color comes from
	/// BgColorList: LoadMapData passes 0 for night maps and 2 for the rest.
	/// </summary>
	public void SetMapData(string SoundName, int ColorNumber = 1)
	{
		string Value = string.Empty;
		if (BgSound != null)
		{
			Value = BgSound.name;
		}

		/// bg 사운드가 바뀔 때만 교체.
		if (!Value.Equals(SoundName))
		{
			Value = SoundName;
			if (BgSound != null)
			{
				Destroy(BgSound);
			}
			GameManager.Instance.GameSoundManager.BackGroundSoundPlay(SoundName, true, ref BgSound, 0.4f);
		}
		GameManager.Instance.UICamera.backgroundColor = GameManager.Instance.BgColorList[ColorNumber];
	}

	/// <summary>
	/// Shows the map for a group or package type. HOME picks a night or morning sound from
	/// SunShine, and COMPANY_NIGHT reuses the COMPANY stage in its dark form. The sound name is the
	/// table name plus any suffix, so a night HOME plays the HOME table name followed by "night".
	/// The map comes from the current stage, from the pool, or from a newly loaded prefab.
	/// </summary>
	public void LoadMapData(string GroupType, string SoundName, bool SunShine = false, string PackageType = null)
	{
		bool CheckValue = true;
		string Value = string.Empty;
		string SaveGroupType = string.Empty;
		string Update = string.Empty;
		bool AddCharYValue = false;
		// An empty GroupType means the caller passed a package type, as SelectPackage does.
		if (GroupType.Equals(string.Empty))
		{
			Value = PackageType;
		}
		else
		{
			Value = GroupType;
		}
		// The unstripped type is kept for CheckerPackageData, so its COMPANY_NIGHT case still
		// applies after Value loses "_NIGHT".
		SaveGroupType = Value;


		int ColorNumber = 2;
		InGameUIGroups.UIPackageUI.SelectPackageChangeBG(true);

		if (Value.Equals("HOME"))
		{
			if (SunShine)
			{
				CheckValue = false;
				ColorNumber = 0;
				Update = "night";
			}
			else
			{
				Update = "morning";
			}
			AddCharYValue = true;
		}
		else if (Value.Equals("COMPANY_NIGHT"))
		{
			Value = Value.Replace("_NIGHT", string.Empty);
			CheckValue = false;
			ColorNumber = 0;
			InGameUIGroups.UIPackageUI.SelectPackageChangeBG(true);
		}

		string SoundValue = Value;
		// These three types share the COMPANY music.
		if (Value.Equals("WORK") ||
			Value.Equals("HOOKY") ||
			Value.Equals("SLEEP"))
		{
			SoundValue = "COMPANY";
		}

		SoundName = GameManager.Instance.BGSoundTableManager.GetSoundName(SoundValue);
		if (!Update.Equals(string.Empty))
		{
			SoundName += Update;
		}
		SetMapData(SoundName, ColorNumber);
		///// 캐쉬된 데이타로 .
		if (CurPackageInfo != null && GameViewGroups.CurStageType.Equals(Value))
		{
			GameViewGroups.CurStageType = Value;
			CheckerPackageData(SaveGroupType, CheckValue);
			ChangeActiveObj(CurPackageInfo);
			if (AddCharYValue)
			{
				RankHomeChanage();
			}
		}
		else
		{
			CurPackageInfo = null;
			MapResourcePoolAllHide();
			if (ResourcePoolList.TryGetValue(Value, out CurPackageInfo))
			{
				CurPackageInfo.gameObject.SetActive(true);
				GameViewGroups.CurStageType = Value;

				// For HOME, !SunShine is the same as CheckValue, and the other types ignore the
				// flag or set it themselves.
				CheckerPackageData(SaveGroupType, !SunShine);
				ChangeActiveObj(CurPackageInfo);
				if (AddCharYValue)
				{
					RankHomeChanage();
				}

				return;
			}

			/// 데이타 게임 오브젝트 생성
			GameObject ResourceObj = Resources.Load("PrefabData/[PACKAGE_GROUP]/[PACAKGE_GROUP_" + Value + "]") as GameObject;
			if (ResourceObj != null)
			{
				GameObject CloneObj = Instantiate(ResourceObj);
				CloneObj.transform.localScale = Vector3.one;
				CloneObj.transform.localPosition = Vector3.zero;
				GameViewGroups.AddPackageGroup(CloneObj, Value);
				CurPackageInfo = CloneObj.GetComponent<PackageDataInfo>();
				if (CurPackageInfo == null)
				{
					Debug.Log("PackageData No Parts Data");
				}

				ResourcePoolList.Add(Value, CurPackageInfo);
			}

			GameViewGroups.CurStageType = Value;
			CheckerPackageData(SaveGroupType, CheckValue);
			ChangeActiveObj(CurPackageInfo);
			if (AddCharYValue)
			{
				RankHomeChanage();
			}
		}
	}

	/// <summary>
	/// Expects CurPackageInfo to be set, which every LoadMapData path that calls this does first.
	/// </summary>
	void RankHomeChanage()
	{
		CurPackageInfo.HomeActive();
	}
	/// <summary>
	/// Reapplies every active item, so a pooled map shows the current active set even if it changed
	/// while the map was hidden.
	/// </summary>
	void ChangeActiveObj(PackageDataInfo Info)
	{
		foreach (ClientActiveItemData Data in GameManager.Instance.PlayerData.UserActiveItemList)
		{
			Info.ActiveObject(Data.ItemID, true);
		}
	}
	/// <summary>
	/// Replaces the player model. The old one is destroyed. The new one is the rank prefab, so Rank
	/// 3 loads "[CHAR_RANK_3]", or the event prefab when EventValue is true. The saved character
	/// effect is reapplied, and the pass button is shown only for the normal model.
	/// </summary>
	public void LoadCharData(bool EventValue = false)
	{
		if (PlayerData != null)
		{
			Destroy(PlayerData.gameObject);
		}

		int Rank = (int)GameManager.Instance.PlayerData.Rank;
		InGameUIGroups.UIUserState_Group.SetRankLabel(Rank);
		string ResourceName = "PrefabData/[CHAR_DATA]/[CHAR_RANK_" + Rank + "]";
		if (EventValue)
		{
			ResourceName = "PrefabData/[CHAR_DATA]/[CHAR_EVENT_1]";
		}
		GameObject ResourceObj = Resources.Load(ResourceName) as GameObject;
		if (ResourceObj != null)
		{
			GameObject CloneObj = Instantiate(ResourceObj);
			CloneObj.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
			CloneObj.transform.localPosition = Vector3.zero;
			GameViewGroups.AddPlayerGroup(CloneObj);
			PlayerData = CloneObj.GetComponent<SequenceList>();
			if (PlayerData == null)
			{
				Debug.Log("Player No AniList !!");
			}
			if (GameManager.Instance.PlayerData.AddCharEffectValue != -1)
			{
				ItemDataTableDesc Table = GameManager.Instance.ItemDataManager.GetItemDataDesc(GameManager.Instance.PlayerData.AddCharEffectValue);
				if (Table != null)
				{
					PlayerData.AddCharEffect("[" + Table.TypeAttr + "]");
				}
			}
		}

		if (EventValue)
		{
			InGameUIGroups.UIEvent_Group.PassBtnShow(false);
		}
		else
		{
			InGameUIGroups.UIEvent_Group.PassBtnShow(true);
		}
	}
	/// <summary>
	/// Selects the NPC for an event, creating it only on a first request. TryGetValue sets NpcData
	/// to null on a miss, so a missing prefab leaves NpcData null. An id of -1 reuses the first
	/// pooled NPC, or loads id 0 when the pool is empty.
	/// </summary>
	public void LoadNpcData(int npcid)
	{
		NpcResourcePoolAllHide();
		if (ResourcePoolNpcList.TryGetValue(npcid, out NpcData))
		{
			return;
		}
		/// 넘버 오브젝트 인스턴스 검색하기..
		if (npcid == -1)
		{
			if (ResourcePoolNpcList.Count != 0)
			{
				Debug.Log(npcid);
				foreach (KeyValuePair<int, SequenceList> Data in ResourcePoolNpcList)
				{
					NpcData = Data.Value;
					return;
				}
			}
			else
			{
				Debug.Log(npcid);
				npcid = 0;
			}
		}
		GameObject ResourceObj = Resources.Load("PrefabData/[CHAR_DATA]/[NPC_" + npcid + "]") as GameObject;
		if (ResourceObj != null)
		{
			GameObject CloneObj = Instantiate(ResourceObj);
			CloneObj.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
			CloneObj.transform.localPosition = Vector3.zero;
			// Turned 180 degrees about Y to face the player, and kept hidden until an event
			// activates it.
			CloneObj.transform.localEulerAngles = new Vector3(0, 180, 0);
			GameViewGroups.AddNpcGroup(CloneObj);
			NpcData = CloneObj.GetComponent<SequenceList>();
			if (NpcData == null)
			{
				Debug.Log("NPC No AniList !!");
			}

			NpcData.gameObject.SetActive(false);
			ResourcePoolNpcList.Add(npcid, NpcData);
		}
		else
		{
			Debug.Log(npcid);
		}
	}
	void GroupStartDirection()
	{
		GroupDataDesc Desc = GameManager.Instance.GroupTableManager.GetGroupDataDesc((int)GameManager.Instance.PlayerData.SelectCharID);
		if (Desc == null)
		{
			return;
		}
		if (InGameUIGroups.UIPackageUI.gameObject.activeSelf && InGameUIGroups.UIPackageUI.UIGroup.PackagePanel.alpha != 0.0f)
		{
			return;
		}

		// RewardValue 0 means the level compensation has not been shown yet. Setting it to 1 keeps
		// it from being shown again.
		if (GameManager.Instance.PlayerData.RewardValue == 0)
		{
			LvRewardTableDesc Data = GameManager.Instance.LvRewardTableManager.GetDataDesc((int)GameManager.Instance.PlayerData.Level);
			InGameUIGroups.UISubMsgBox_Group.SetSubMsgTypeData(SharedData.SUB_MSG_TYPE.ERROR_VALUE_MSG, Data.Gold, "게임 내 컨텐츠가 변경돼 레벨에 따라 보상을 드립니다. 이용에 불편을 드려 대단히 죄송합니다");
			InGameUIGroups.UISubMsgBox_Group.SubMsgBoxShow(true);
			InGameUIGroups.UI_SubPopUp.SetActive(true);

			GameManager.Instance.PlayerData.RewardValue = 1;
		}

		StartCoroutine(ChangeSceneDelay(
			() => 
			{
				/// 패키지 팝업 중이면 실행 안함..
				if (InGameUIGroups.UIPackageUI.gameObject.activeSelf && InGameUIGroups.UIPackageUI.UIGroup.PackagePanel.alpha != 0.0f)
				{
					return;
				}
				InGameUIGroups.HomeGroupStart(Desc.Discript, false);
				GameManager.Instance.CurPlayState = SharedData.GAME_STATE.PLAYING_GAME;
				InGameUIGroups.UIStory_Group.EnableToggleGroup(true);
			}
			,1.5f));
	}

	/// <summary>
	/// Opens the choice list when a start comment ends, after clearing the queued direction lines.
	/// </summary>
	void OnEventStartStriing(string STR)
	{
		SceneDirManager.DirectionListClear();
		SceneDirManager.ActiveSelectList();
		PlayerData.SetSequenceAni(SharedData.ANISTATE.B_0, false);
	}
	void ZoomInDirEndCallback()
	{
		SceneDirManager.ActiveSelectList();
	}
	/// <summary>
	/// A null list is ignored. Otherwise the choices are drawn with the player, and the story
	/// toggles and tutorial view are refreshed.
	/// </summary>
	void OnEventSelectString(List<Dir_Data.SelectData> List)
	{
		if (List == null)
		{
			return;
		}
		PlayerData.SetSequenceAni(SharedData.ANISTATE.IDLE, false);
		InGameUIGroups.EventRefreshList(List, PlayerData);
		InGameUIGroups.UIStory_Group.EnableToggleGroup(true);
		TutorialUIGroup.SetTurtorialID(GameManager.Instance.TutorialNumber);
		GameManager.Instance.CurPlayState = SharedData.GAME_STATE.PLAYING_GAME;
        
    }

	/// <summary>
	/// Derives a number from the saved DEFAULT_INPUT string. Each byte under Encoding.Default has
	/// 10 raised to its position added, and the sum is truncated to int. For bytes 65 and 66 that
	/// is (65 + 1) + (66 + 10) = 142. No saved input gives 0.
	/// </summary>
	int GetUserID()
	{
		string ID_Key = GameManager.Instance.SaveData.GetValueString("DEFAULT_INPUT");
		if (ID_Key.Equals(string.Empty))
		{
			return 0;
		}
		Byte[] keyData = Encoding.Default.GetBytes(ID_Key);

		int CheckValue = 0;
		int ValueLength = keyData.Length;
		for (int i = 0; i < ValueLength; ++i)
		{
			CheckValue += (int)((keyData[i] + Math.Pow(10, i)));
		}

		return CheckValue;
	}



	/// <summary>
	/// Works out the login code and checks it with the server. Saved PLAYERINFO is loaded, and its
	/// CODE takes the place of the argument. With nothing saved, a null code shows the start group
	/// without logging in, an empty code reports a failed Play Games login, and any other code is
	/// saved with the Play Games id and display name. The code then goes to
	/// AuthGooglePlus/AUTHCHECKER.
	/// </summary>
	void OnAuthCheckerEvent(string Code)
	{
		string SavedInfo = PlayerPrefs.GetString("PLAYERINFO");
		/// 정보가 있으면 INFO...
		if (!SavedInfo.Equals(string.Empty))
		{
			GameManager.Instance.SavePlayerData.SaveData = SavedInfo;
			string ID_Key = GameManager.Instance.SavePlayerData.GetValueString("CODE");
			if (!string.IsNullOrEmpty(ID_Key))
			{
				Code = ID_Key;
			}
		}
		else
		{
			if (Code == null)
			{
				if (GameManager.Instance._initialize)
				{
					InGameUIGroups.NetDelaySprShow(false);
				}
				InGameUIGroups.StartGroupShow(false);
				return;

			}
			if (Code.Equals(string.Empty))
			{
				InGameUIGroups.NetDelaySprShow(false);
				InGameUIGroups.StartGroupShow(false);
				InGameUIGroups.UISubMsgBox_Group.SetSubMsgTypeData(SharedData.SUB_MSG_TYPE.ERROR_MSG, -1, "구글플레이 로그인이 실패 하였습니다. \n재시도 부탁드립니다.");
				InGameUIGroups.UISubMsgBox_Group.SubMsgBoxShow(true);
				InGameUIGroups.UI_SubPopUp.SetActive(true);
				return;
			}
			GameManager.Instance.SavePlayerData.SetValue("ID", PlayGamesPlatform.Instance.GetUserId());
			GameManager.Instance.SavePlayerData.SetValue("NICKNAME", PlayGamesPlatform.Instance.GetUserDisplayName());
			GameManager.Instance.SavePlayerData.SetValue("CODE", Code);
            GameManager.Instance.SavePlayerData.SetValue("ADD_EFFECT", -1);
			GameManager.GameSaveData();
		}


		StartCoroutine(Singleton<WebNetworkClient>.Instance.WebGetData("AuthGooglePlus/AUTHCHECKER/?code=" + Code,
			(Data) =>
			{
				if (GameManager.Instance._initialize)
				{
					InGameUIGroups.NetDelaySprShow(false);
				}
                // On a device, an empty reply or an "Err" error sends the player to the Play Games
                // requirement message. The editor skips both checks.
                if (Application.platform != RuntimePlatform.WindowsEditor)
                {
                    if (Data.Equals(string.Empty))
                    {
                        InGameUIGroups.StartGroupShow(false);
                        InGameUIGroups.UISubMsgBox_Group.SetSubMsgTypeData(SharedData.SUB_MSG_TYPE.GOOGLE_LINK_MSG, -1, "로그인을 위해 구글플레이게임 앱이 필요합니다. \n게임플레이를 위해 확인 부탁드립니다.");
                        InGameUIGroups.UISubMsgBox_Group.SubMsgBoxShow(true);
                        InGameUIGroups.UI_SubPopUp.SetActive(true);
                        return;
                    }
                    JsonData jObject = LitJson.JsonMapper.ToObject(Data);
                    if (jObject["error"].Equals("Err"))
                    {
                        InGameUIGroups.StartGroupShow(false);
						InGameUIGroups.UISubMsgBox_Group.SetSubMsgTypeData(SharedData.SUB_MSG_TYPE.GOOGLE_LINK_MSG, -1, "로그인을 위해 구글플레이게임 앱이 필요합니다. \n게임플레이를 위해 확인 부탁드립니다.");
                        InGameUIGroups.UISubMsgBox_Group.SubMsgBoxShow(true);
                        InGameUIGroups.UI_SubPopUp.SetActive(true);
                        return;
                    }
                }

				
				InGameUIGroups.StartGroupShow(true);
				string UserName = GameManager.Instance.SavePlayerData.GetValueString("NICKNAME");
				// An empty saved nickname falls back to the default nickname for the current
				// language.
				GameManager.Instance.UserName = (UserName == string.Empty) ? (GameManager.Instance.JapanValue ? "家の中の" : "이부란") : UserName;

			}
		));



	}
	/// <summary>
	/// Only the Success and SuccessCached status codes send the auth code to the checker. The reply
	/// is ignored.
	/// </summary>
	void LoginToken(GooglePlayGames.BasicApi.CommonStatusCodes statusCode, string authCode)
	{
		if ((statusCode != GooglePlayGames.BasicApi.CommonStatusCodes.Success) &&
			(statusCode != GooglePlayGames.BasicApi.CommonStatusCodes.SuccessCached))
		{
			Debug.Log("Token NULL ㅡㅅㅡ");
			return;
		}
            WWWForm Parms = new WWWForm();
		Parms.AddField("TOKEN", authCode);
		StartCoroutine(Singleton<WebNetworkClient>.Instance.WebGetData("AuthGooglePlus/AUTHCHECKER/?code=" + authCode,
			(Data) =>
			{

			}
				));
	}
	/// <summary>
	/// Returns the value of the first "key=value" entry whose key contains DataName, or null. The
	/// match is a substring match, and only the text between the first and second '=' is returned.
	/// For example, "ID" finds "USER_ID=7" and returns "7", and "K=a=b" yields "a".
	/// </summary>
	public string GetBody(string DataName, string[] Body, bool StringConvert = false)
	{
		for (int i = 0; i < Body.Length; ++i)
		{
			string[] Check = Body[i].Split('=');
			if (Check == null)
			{
				continue;
			}
			if (!Check[0].Contains(DataName))
			{
				continue;
			}

			return Check[1];
		}
		return null;
	}
	public void AutoLoginEvent()
	{
	}
	/// <summary>
	/// Logs in as a guest. On a device the saved ID and nickname replace the argument, and an empty
	/// ID aborts. The editor uses the saved ID with the default nickname. Every "g" is removed from
	/// the ID before GUEST_LOGIN.
	/// </summary>
	public void OnGameStartEvent(string NickName)
	{

		string Login = string.Empty;

		if (Application.platform != RuntimePlatform.WindowsEditor)
		{
			Login = GameManager.Instance.SavePlayerData.GetValueString("ID");
			NickName = GameManager.Instance.SavePlayerData.GetValueString("NICKNAME");
			if (Login.Equals(string.Empty))
			{
				Debug.Log("Value = NULL");
				return;
			}
		}
        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            Login = GameManager.Instance.SavePlayerData.GetValueString("ID");
            NickName = GameManager.Instance.JapanValue ? "家の中の" : "이부란";
        }
        else if (Login.Contains("g"))
        {
            Login = Login.Replace("g", string.Empty);
        }

		WWWForm Params = new WWWForm();
		Params.AddField("USER_KEY", Login);
		Params.AddField("NICKNAME", NickName);
		Params.AddField("CONNECT_MODEL", SystemInfo.deviceUniqueIdentifier);
		InGameUIGroups.NetDelaySprShow(true);
		StartCoroutine(Singleton<WebNetworkClient>.Instance.WebPostData(
			"GUEST_LOGIN",
			Params,
			(Data) =>
			{


				// This callback does not inspect Data, so the user tag, the purchase id, the
				// option ID label and the group request all happen even after an empty reply.
				Config["userTag"] = Login.ToString();
                
                if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
                {
                    InAppPurchase.RegisterUserId(Login);
                }
				OptionUIGroups.ID_Setting(Login.ToString());

                


                Singleton<ClientWebNetWork>.Instance.UserGroupRequest();

			}
			));
	}
}
