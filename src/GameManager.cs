/*
 * Holds the game-wide state as a scene-persistent singleton and wires together startup, table
 * loading, saving, login and ads. Awake finds the cameras, connects the ad, offerwall, login and
 * purchase SDKs, then creates the asset loader, the input handler and the two JSON save stores.
 * Table data loads through coroutines: an asset bundle is loaded, each table manager parses its
 * named table from it, and WaitForAsyncLoadFinished polls every loader each frame until all report
 * loaded or a deadline passes. Player values move between PlayerData and SavePlayerData keys and
 * are written to PlayerPrefs under "PLAYERINFO", while list data is binary-serialized and stored
 * as Base64 under its own key. The static helpers reach all state through
 * Singleton<GameManager>.Instance, so they need the instance to exist and Initialize to have run.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using MyDebug;
using System;
using GoogleMobileAds.Api;
using System.Net;
using System.IO;
using LitJson;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using Facebook.Unity;
using GooglePlayGames.BasicApi.SavedGame;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization.Formatters;


public class GameManager : Singleton<GameManager>
{
    public delegate void VoidEvent();
    public delegate void AuthResultCallback(string ID, string Token);
    public delegate void AuthCallback(bool ViewValue);
    public delegate void AuthCodeCallback(string Code);
    /// <summary>
    /// Returns an IEnumerator so the loaders can run it with StartCoroutine and yield on it,
    /// letting a progress display take frames before loading continues.
    /// </summary>
    public delegate IEnumerator CallBackFunc(string comment, float progress);

	////////////////// Facebook Module  /////////////////////
	public event AuthResultCallback AuthReadyEventHandler = null;
	/// <summary>
	/// Raised with false when Facebook is initialized but not logged in, and when Google auth-code
	/// retrieval fails outside the Windows editor.
	/// </summary>
	public event AuthCallback InitNoticeEventHandler = null;
	/// <summary>
	/// Receives the Google server auth code, or null when local Social authentication fails, so
	/// subscribers can tell failure by the null.
	/// </summary>
	public event AuthCodeCallback GoogleAuthCheckerEventHandler = null;
	/// <summary>
	/// Raised only by WaitForAsyncLoadFinished when its deadline passes; the version-table wait
	/// never raises it.
	/// </summary>
	public event VoidEvent OnTableLoadFailed = null;

	/// <summary>
	/// Replaced with a new interstitial every time one is closed, through OnAdMobClosed and
	/// InitAdMob.
	/// </summary>
	public GoogleMobileAds.Api.InterstitialAd AdMob = null;
	public string LoadingComment = null;

	public string SnapShotPath = null;
    public string PackageName;
    public string PatchURL;

	public SharedData.STATE_QUILT CurGameState;
	public SharedData.INGAME_STATE CurInGameState;

	public string Cookie;
	public bool JapanValue = false;

	public int RewardEventCount;

	/// <summary>
	/// False while ReloadTableData runs; InitCoroutine skips table loading once it is true.
	/// </summary>
	public bool _initialize = false;

	public bool QuestNewValue = false;

	public GameObject CharEffectObj;
	public bool ShakeStart;

	/// <summary>
	/// Advanced once per frame from Update.
	/// </summary>
	public SharedData.ResourceAsyncData ResourceAsync = new SharedData.ResourceAsyncData();

	public AssetLoadManager AssetLoadManager { get; private set; }

	public Camera GameCamera { get; private set; }
	public Camera UICamera { get; private set; }
	public CameraFollow CameraFollow { get; private set; }

	public ITouchInterface TouchInterface { get; set; }

	public DataAssetBundle DataAssetBundle { get; private set; }

	public DataAssetBundle VersDataAssetBundle { get; private set; }

    public GroupDataManager GroupTableManager { get; private set; }
    public ResultTableManager ResultTableManager { get; private set; }
    public QuestTableManager QuestTableManager { get; private set; }
    public PackageDataManager PackageTableManager { get; private set; }
    public GameSoundManager GameSoundManager { get; private set; }
    public SoundTableManager BGSoundTableManager { get; private set; }
    public ItemDataManager ItemDataManager { get; private set; }
    public BalloonDataManager BalloonManager { get; private set; }
    public DirDataManager DirDataManager { get; private set; }
    public LvRewardTableManager LvRewardTableManager { get; private set; }
    public EventDataManager EventTableManager { get; private set; }
    public GameLocalTextDescManager DeadTextTableManager { get; private set; }
    public GameLocalTextDescManager TipTableManager { get; private set; }
    public ThemaLvTableManager ThemaLvManager { get; private set; }
    public DayResultTableManager DayResultTableManager { get; private set; }
    public VersionManager VersionManager { get; private set; }

	/// <summary>
	/// Cleared and refilled by LoadSubAssetData with one entry per package name.
	/// </summary>
	public List<ProbTableManager> ProbTableList = new List<ProbTableManager>();
	/// <summary>
	/// Keyed by table name; AddDocTable overwrites an entry with the same key instead of adding a
	/// second one.
	/// </summary>
	public Dictionary <string, DocTableManager> ResultDocManger = new Dictionary<string, DocTableManager>();

	public string DeviceModel { get; private set; }
	public SharedData.GAME_STATE CurPlayState = SharedData.GAME_STATE.DIRECTION_GAME;

	public string WebURL = "http://manifest.example/";
	public string ServerURL = "http://webserver.example/";
	public string SocketHost = "203.0.113.10";
	public int SocketPort = 15000;
	public string UserName = "홍길동";

	public bool BgSoundFlag = true;
	public bool EffectSoundFlag = true;
	public float TalkSpeed = 0.05f;
	public int TutorialNumber = 1;
	public int ServerTutoNumber = 1;

	public int MajorVersion = 2;
	public int MinVersion = 1;

    public List<Color> BgColorList = new List<Color>();

	/// <summary>
	/// Set to null by FacebookLogOut; SetPlayerData creates a new instance when it finds null.
	/// </summary>
	public RS_ClientUser_Info PlayerData { get; set; }
	public int AddEventMoney {get;set;}
	public long GameMoney {get;set;}
	public long Cash {get;set;}
    public RS_ClientPacakge_Info PlayerPackageList {get;set;}
	/// <summary>
	/// Both stores are created and opened in Initialize, so anything touching them before Awake has
	/// run would find null.
	/// </summary>
	public JsonBase64Data SaveData {get; private set;}
	/// <summary>
	/// Its SaveData string is exactly what GameSaveData writes to PlayerPrefs and what LoadSaveData
	/// restores.
	/// </summary>
	public JsonBase64Data SavePlayerData {get; private set;}
	public JsonBase64Data NpcListData {get; private set;}

	/// <summary>
	/// Assigned only when the Tapjoy connection succeeds; before that it stays null.
	/// </summary>
	public TapjoyUnity.TJPlacement TapJoyOfferWall {get;private set;}

	public bool IsDebugUI { get; set; }

	/// <summary>
	/// Returns early when nothing is tagged MainCamera, leaving GameCamera, CameraFollow and
	/// UICamera as they were; UICamera is only looked up when an object with that tag exists.
	/// </summary>
	public void CameraSet()
	{
		if (GameObject.FindGameObjectWithTag("MainCamera") == null) {
			return;
		}

		GameCamera = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();
		if (GameCamera == null) {
			MyDebug.Debug.LogError("Not Find Tag MainCamera");
		} else {
			CameraFollow = GameCamera.GetComponent<CameraFollow>();
		}

		if (GameObject.FindGameObjectWithTag("UICamera") != null) {
			UICamera = GameObject.FindGameObjectWithTag("UICamera").GetComponent<Camera>();
			if (UICamera == null) {
				MyDebug.Debug.LogError("Not Find Tag UICamera");

			}
		}
	}

	/// <summary>
	/// Copies the player fields plus GameMoney and TutorialNumber into SavePlayerData keys; nothing
	/// reaches PlayerPrefs until GameSaveData is called afterwards.
	/// </summary>
	public static void InitPlayerDataSave(RS_ClientUser_Info Data)
	{
		Singleton<GameManager>.Instance.SavePlayerData.SetValue("LV", Data.Level);
		Singleton<GameManager>.Instance.SavePlayerData.SetValue("RANK", Data.Rank);
		Singleton<GameManager>.Instance.SavePlayerData.SetValue("HP", Data.HP_Value);
		Singleton<GameManager>.Instance.SavePlayerData.SetValue("STRESS", Data.StressValue);

		Singleton<GameManager>.Instance.SavePlayerData.SetValue("EXP_PER", Data.ExpPersent);
		Singleton<GameManager>.Instance.SavePlayerData.SetValue("LIVEDAY", Data.LiveDay);
		Singleton<GameManager>.Instance.SavePlayerData.SetValue("BESTDAY", Data.BestLiveDay);

		Singleton<GameManager>.Instance.SavePlayerData.SetValue("QUEST_LIVE", Data.QuestLiveCount);
		Singleton<GameManager>.Instance.SavePlayerData.SetValue("QUEST_DEAD", Data.QuestDeadCount);
		Singleton<GameManager>.Instance.SavePlayerData.SetValue("QUEST_STAR", Data.QuestStarCount);
		Singleton<GameManager>.Instance.SavePlayerData.SetValue("QUEST_EVENT", Data.QuestEventCount);
		Singleton<GameManager>.Instance.SavePlayerData.SetValue("QUEST_REWARD", Data.QuestRewardCount);

		Singleton<GameManager>.Instance.SavePlayerData.SetValue("REWARDCALCVALUE", Data.RewardValue);
		Singleton<GameManager>.Instance.SavePlayerData.SetValue("GAMEMONEY", Singleton<GameManager>.Instance.GameMoney);
		Singleton<GameManager>.Instance.SavePlayerData.SetValue("TUTORIALNUMBER", Singleton<GameManager>.Instance.TutorialNumber);
	}

	/// <summary>
	/// Reverse of InitPlayerDataSave: reads each key back, casting to uint where the field is
	/// unsigned, and also restores GameMoney and TutorialNumber on the manager itself.
	/// </summary>
	public static void SetPlayerData()
	{
		if (Singleton<GameManager>.Instance.PlayerData == null) {
			Singleton<GameManager>.Instance.PlayerData = new RS_ClientUser_Info();
		}
			
		Singleton<GameManager>.Instance.PlayerData.Level = (uint)Singleton<GameManager>.Instance.SavePlayerData.GetValueInt("LV");
		Singleton<GameManager>.Instance.PlayerData.Rank = (uint)Singleton<GameManager>.Instance.SavePlayerData.GetValueInt("RANK");
		Singleton<GameManager>.Instance.PlayerData.HP_Value = Singleton<GameManager>.Instance.SavePlayerData.GetValueInt("HP");
		Singleton<GameManager>.Instance.PlayerData.StressValue = Singleton<GameManager>.Instance.SavePlayerData.GetValueInt("STRESS");

		Singleton<GameManager>.Instance.PlayerData.ExpPersent = Singleton<GameManager>.Instance.SavePlayerData.GetValueInt("EXP_PER");
		Singleton<GameManager>.Instance.PlayerData.LiveDay = (uint)Singleton<GameManager>.Instance.SavePlayerData.GetValueInt("LIVEDAY");
		Singleton<GameManager>.Instance.PlayerData.BestLiveDay = (uint)Singleton<GameManager>.Instance.SavePlayerData.GetValueInt("BESTDAY");

		Singleton<GameManager>.Instance.PlayerData.QuestLiveCount = Singleton<GameManager>.Instance.SavePlayerData.GetValueInt("QUEST_LIVE");
		Singleton<GameManager>.Instance.PlayerData.QuestDeadCount = Singleton<GameManager>.Instance.SavePlayerData.GetValueInt("QUEST_DEAD");
		Singleton<GameManager>.Instance.PlayerData.QuestStarCount = Singleton<GameManager>.Instance.SavePlayerData.GetValueInt("QUEST_STAR");
		Singleton<GameManager>.Instance.PlayerData.QuestEventCount = Singleton<GameManager>.Instance.SavePlayerData.GetValueInt("QUEST_EVENT");
		Singleton<GameManager>.Instance.PlayerData.QuestRewardCount = Singleton<GameManager>.Instance.SavePlayerData.GetValueInt("QUEST_REWARD");

		Singleton<GameManager>.Instance.PlayerData.RewardValue = Singleton<GameManager>.Instance.SavePlayerData.GetValueInt("REWARDCALCVALUE");

		Singleton<GameManager>.Instance.GameMoney = Singleton<GameManager>.Instance.SavePlayerData.GetValueLong("GAMEMONEY");

		Singleton<GameManager>.Instance.TutorialNumber = Singleton<GameManager>.Instance.SavePlayerData.GetValueInt("TUTORIALNUMBER");
		Singleton<GameManager>.Instance.PlayerData.AddCharEffectValue = Singleton<GameManager>.Instance.SavePlayerData.GetValueInt("ADD_EFFECT");

		// A zero value is replaced with -1, so after this call AddCharEffectValue is never 0.
		if (Singleton<GameManager>.Instance.PlayerData.AddCharEffectValue == 0) {
			Singleton<GameManager>.Instance.PlayerData.AddCharEffectValue = -1;
		}
	}

	/// <summary>
	/// PlayerPrefs.GetString returns an empty string for a missing key, so false means no saved
	/// player string exists; true means one was found, stored in SaveData and passed to
	/// Deserialize.
	/// </summary>
	public bool LoadSaveData()
	{
		string GetSaveData = UnityEngine.PlayerPrefs.GetString("PLAYERINFO");
		if (GetSaveData != string.Empty) {
			SavePlayerData.SaveData = GetSaveData;
			string Result = SavePlayerData.Deserialize(GetSaveData);
			return true;
		}
		return false;
	}

	/// <summary>
	/// Each Set* method loads one list from its PlayerPrefs key into the matching PlayerData field;
	/// the key names must match those used by the save methods below.
	/// </summary>
	public static void SetPlayerQuestData()
	{
		GamePlayerData<List<ClientQuestData>>("QUESTINFO", ref Singleton<GameManager>.Instance.PlayerData.UserQuestList);
	}

	public static void SetPlayerThemaData()
	{
		GamePlayerData<List<ClientThemaData>>("THEMAINFO", ref Singleton<GameManager>.Instance.PlayerData.UserThemaList);
	}

	public static void SetPlayerItemData()
	{
		GamePlayerData<List<ClientItemData>>("ITEMINFO", ref Singleton<GameManager>.Instance.PlayerData.UserItemList);
	}

	public static void SetPlayerActiveItemData()
	{
		GamePlayerData<List<ClientActiveItemData>>("ACTIVEINFO", ref Singleton<GameManager>.Instance.PlayerData.UserActiveItemList);
	}

	/// <summary>
	/// Each save method serializes one PlayerData list under the same key its Set* counterpart
	/// reads.
	/// </summary>
	public static void GameThemaDataSave()
	{
		GameBufferDataSave<List<ClientThemaData>>("THEMAINFO", Singleton<GameManager>.Instance.PlayerData.UserThemaList);
	}

	/// <summary>
	/// Writes PlayerData.UserQuestList under QUESTINFO.
	/// </summary>
	public static void GameQuestDataSave(List<ClientQuestData> List)
	{
		GameBufferDataSave<List<ClientQuestData>>("QUESTINFO", Singleton<GameManager>.Instance.PlayerData.UserQuestList);
	}

	public static void GameActiveItemSave()
	{
		GameBufferDataSave<List<ClientActiveItemData>>("ACTIVEINFO", Singleton<GameManager>.Instance.PlayerData.UserActiveItemList);
	}

	public static void GameItemDataSave()
	{
		GameBufferDataSave<List<ClientItemData>>("ITEMINFO", Singleton<GameManager>.Instance.PlayerData.UserItemList);
	}

	/// <summary>
	/// Decodes the Base64 string stored under Type, runs it through BinaryFormatter and casts the
	/// result to T; when the key is missing or empty the ref target is left untouched. The stored
	/// object must be of type T or the cast throws.
	/// </summary>
	public static void GamePlayerData<T>(string Type, ref T List)
	{
		if (Singleton<GameManager>.Instance.PlayerData == null) {
			return;
		}
		string Buffer = UnityEngine.PlayerPrefs.GetString(Type);
		if (!string.IsNullOrEmpty(Buffer)) {
			BinaryFormatter Formatter = new BinaryFormatter();
			MemoryStream MemStrm = new MemoryStream(Convert.FromBase64String(Buffer));
			List = (T)Formatter.Deserialize(MemStrm);
		}
	}

	/// <summary>
	/// Serializes List with BinaryFormatter, stores the stream bytes as Base64 under Type, and
	/// calls Save so the value is written to disk right away rather than at application quit.
	/// </summary>
	public static void GameBufferDataSave<T>(string Type, T List)
	{
		BinaryFormatter Formatter = new BinaryFormatter();
		MemoryStream MemStrm = new MemoryStream();
		Formatter.Serialize(MemStrm, List);
		UnityEngine.PlayerPrefs.DeleteKey(Type);
		UnityEngine.PlayerPrefs.SetString(Type, Convert.ToBase64String(MemStrm.GetBuffer()));
		UnityEngine.PlayerPrefs.Save();
	}

	/// <summary>
	/// Writes whatever SavePlayerData.SaveData holds at call time, so the values set through
	/// InitPlayerDataSave must already be reflected there.
	/// </summary>
	public static void GameSaveData()
	{
		UnityEngine.PlayerPrefs.DeleteKey("PLAYERINFO");
		UnityEngine.PlayerPrefs.SetString("PLAYERINFO", Singleton<GameManager>.Instance.SavePlayerData.SaveData);
		UnityEngine.PlayerPrefs.Save();
	}

    /// <summary>
    /// The handlers are attached before Connect so the success or failure callback has a
    /// subscriber; Connect is skipped when the SDK is already connected.
    /// </summary>
    private void TapJoyConnect()
    {
        Vungle.init("YOUR_VUNGLE_APP_ID", string.Empty, string.Empty);
        TapjoyUnity.Tapjoy.OnConnectSuccess += HandleConnectSuccess;
        TapjoyUnity.Tapjoy.OnConnectFailure += HandleConnectFailure;

        TapjoyUnity.TJPlacement.OnRequestSuccess += HandlePlacementRequestSuccess;
        TapjoyUnity.TJPlacement.OnRequestFailure += HandlePlacementRequestFailure;
        TapjoyUnity.TJPlacement.OnContentReady += HandlePlacementContentReady;
        TapjoyUnity.TJPlacement.OnContentShow += HandlePlacementContentShow;
        TapjoyUnity.TJPlacement.OnContentDismiss += HandlePlacementContentDismiss;
        if (!TapjoyUnity.Tapjoy.IsConnected)
        {
            TapjoyUnity.Tapjoy.Connect();
        }
    }

    /// <summary>
    /// Creates the offerwall placement and requests its content right away when the SDK reports a
    /// connection; otherwise it only logs a warning.
    /// </summary>
    private void HandleConnectSuccess()
    {
        Instance.TapJoyOfferWall = TapjoyUnity.TJPlacement.CreatePlacement("TAPJOY_OFFERWALL");
        if (Instance.TapJoyOfferWall != null)
        {
            if (TapjoyUnity.Tapjoy.IsConnected)
            {
                Instance.TapJoyOfferWall.RequestContent();
            }
            else
            {
                UnityEngine.Debug.LogWarning("Tapjoy SDK must be connected before you can request content.");
            }
        }
        UnityEngine.Debug.Log("Tapjoy Connect Success");
    }

    public void HandlePlacementRequestSuccess(TapjoyUnity.TJPlacement placement)
    {
    }

    public void HandlePlacementRequestFailure(TapjoyUnity.TJPlacement placement, string error)
    {
    }

    public void HandlePlacementContentReady(TapjoyUnity.TJPlacement placement)
    {
    }

    public void HandlePlacementContentShow(TapjoyUnity.TJPlacement placement)
    {
    }

    /// <summary>
    /// After the offerwall closes, the currency balance is requested and content is fetched again
    /// so the placement is ready for its next showing.
    /// </summary>
    public void HandlePlacementContentDismiss(TapjoyUnity.TJPlacement placement)
    {
		TapjoyUnity.Tapjoy.GetCurrencyBalance();
        if (TapjoyUnity.Tapjoy.IsConnected)
        {
            Instance.TapJoyOfferWall.RequestContent();
        }
    }
	
    private void HandleConnectFailure()
    {
        UnityEngine.Debug.Log("Tapjoy Connect Failure");
    }

	/// <summary>
	/// Runs the whole startup in order: cameras, background colors and sound first, then the SDK
	/// connections, then Initialize, which creates the input handler and the save stores.
	/// </summary>
	void Awake()
	{
		CameraSet();
        IsDebugUI = true;

		// The float cast comes before the division so it is not integer division; 48/255 gives
		// about 0.188, mapping 0–255 components into Unity's 0–1 color range.
		BgColorList.Add(new Color((float)48/255, (float)48/255, (float)58/255));
		BgColorList.Add(Color.white);
		BgColorList.Add(new Color((float)210/255, (float)228/255, (float)230/255));
        Instance.GameSoundManager = new GameSoundManager();

        TapJoyConnect();
		FacebookConnect();
		GPGConnect();
        ToastIAPConnect();
		InitAdMob();
        Instance.Initialize();
        Instance.InitVar();
		Instance.InitDevice();
	}

    /// <summary>
    /// Purchase setup runs only on Android and iOS players.
    /// </summary>
    public void ToastIAPConnect()
    {
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
            Toast.IAP.InAppPurchase.Init();
    }

	/// <summary>
	/// Handles the token-refresh result: an error or a cancel is only logged, and a non-empty raw
	/// result raises AuthReadyEventHandler with the current token when there is a subscriber and a
	/// token exists.
	/// </summary>
	public static void TokenEventHandler(Facebook.Unity.IResult result)
	{
		if (result == null)
			return;

		if (!string.IsNullOrEmpty(result.Error))
			UnityEngine.Debug.Log(result.Error);

		else if (result.Cancelled)
			UnityEngine.Debug.Log("Cancelled Response:\n" + result.RawResult);

		else if (!string.IsNullOrEmpty(result.RawResult))
		{
			if (Singleton<GameManager>.Instance.AuthReadyEventHandler != null && AccessToken.CurrentAccessToken != null)
			{
				Singleton<GameManager>.Instance.AuthReadyEventHandler(AccessToken.CurrentAccessToken.UserId, AccessToken.CurrentAccessToken.TokenString);
				UnityEngine.Debug.Log("Refresh Succ");
			}
		}
		else
		{
			UnityEngine.Debug.Log("Empty Response");
		}
	}

	/// <summary>
	/// Does nothing without a subscriber. With a token it raises the event at once; without one it
	/// starts a refresh whose result arrives later in TokenEventHandler. In both cases the Google
	/// Play Games link then starts.
	/// </summary>
	public static void AuthReadyEvent()
	{
		if(Singleton<GameManager>.Instance.AuthReadyEventHandler != null)
		{
			if(AccessToken.CurrentAccessToken != null)
			{
				Singleton<GameManager>.Instance.AuthReadyEventHandler(AccessToken.CurrentAccessToken.UserId, AccessToken.CurrentAccessToken.TokenString);
			}
            else
                RefreshFacebookToken();
            FacebookLinkG_PlusLogin();
        }
	}

	/// <summary>
	/// Any non-empty raw result moves on to AuthReadyEvent without checking Error; AuthReadyEvent
	/// then decides by whether a token exists.
	/// </summary>
	public static void FacebookLoginHandler(Facebook.Unity.IResult result)
	{
		if (result == null)
			return;
		if(!string.IsNullOrEmpty(result.RawResult))
		{
			AuthReadyEvent();
			return;
		}
	}

	public static void FacebookPublicHandler(Facebook.Unity.IResult result)
	{
		if (result == null)
			return;

		if(!string.IsNullOrEmpty(result.RawResult))
		{
			return;
		}
	}

	/// <summary>
	/// Requests the publish_actions permission and hands the result to the caller's callback.
	/// </summary>
	public static void PublishPermissions(FacebookDelegate<ILoginResult> Callback)
	{
		Facebook.Unity.FB.LogInWithPublishPermissions(new List<string>() { "publish_actions" }, Callback);
	}

    /// <summary>
    /// Skipped when the Facebook SDK is not initialized; otherwise the result is routed to
    /// TokenEventHandler.
    /// </summary>
    public static void RefreshFacebookToken()
    {
        if (Facebook.Unity.FB.IsInitialized)
        {
            Facebook.Unity.FB.Mobile.RefreshCurrentAccessToken(TokenEventHandler);
        }
    }

	public static void FacebookLogin()
	{
		Facebook.Unity.FB.LogInWithReadPermissions(new List<string>() { "public_profile", "email", "user_friends" }, FacebookLoginHandler);
	}

	/// <summary>
	/// Signs out of both Facebook and Play Games, clears the in-memory player data and removes only
	/// the PLAYERINFO key; the per-list keys such as QUESTINFO stay in PlayerPrefs.
	/// </summary>
	public static void FacebookLogOut()
	{
		Facebook.Unity.FB.LogOut();
		Singleton<GameManager>.Instance.SavePlayerData.SaveData = null;
		Singleton<GameManager>.Instance.PlayerData = null;
		PlayerPrefs.DeleteKey("PLAYERINFO");
		PlayerPrefs.Save();
		PlayGamesPlatform.Instance.SignOut();
	}

    public static bool FacebookIsLogIn()
    {
        if (Facebook.Unity.FB.IsInitialized && Facebook.Unity.FB.IsLoggedIn)
            return true;
        return false;
    }

	/// <summary>
	/// Callback from FB.Init: logged in leads to AuthReadyEvent, initialized but logged out raises
	/// InitNoticeEventHandler(false), and an uninitialized SDK leads to nothing.
	/// </summary>
	public static void OnInitComplete()
	{
		if(Facebook.Unity.FB.IsInitialized && Facebook.Unity.FB.IsLoggedIn)
		{
			AuthReadyEvent();
			return;
		}
		else if(Facebook.Unity.FB.IsInitialized && !Facebook.Unity.FB.IsLoggedIn)
		{
			bool Enabled = false;
			if(Singleton<GameManager>.Instance.InitNoticeEventHandler != null)
			{
				Singleton<GameManager>.Instance.InitNoticeEventHandler(Enabled);
			}
			return;
		}
	}

	/// <summary>
	/// Callback for GetServerAuthCode. A status other than Success or SuccessCached counts as
	/// failure except in the Windows editor, where every status takes the success branch. Both
	/// branches pass authCode to GoogleAuthCheckerEventHandler; only failure also raises
	/// InitNoticeEventHandler(false) and returns before the logs.
	/// </summary>
	public static void OnServerAuthCodeRetrieved(GooglePlayGames.BasicApi.CommonStatusCodes statusCode
		, string authCode) 
	{
		if (Application.platform != RuntimePlatform.WindowsEditor && statusCode != CommonStatusCodes.Success && statusCode != CommonStatusCodes.SuccessCached)
		{
			UnityEngine.Debug.Log(string.Format("Auth Code = {0}", statusCode));
			if (Singleton<GameManager>.Instance.InitNoticeEventHandler != null) {
				Singleton<GameManager>.Instance.InitNoticeEventHandler(false);
			}
			if (Singleton<GameManager>.Instance.GoogleAuthCheckerEventHandler != null) {
				Singleton<GameManager>.Instance.GoogleAuthCheckerEventHandler(authCode);
			}
			return;
		} else {
			if (Singleton<GameManager>.Instance.GoogleAuthCheckerEventHandler != null) {
				Singleton<GameManager>.Instance.GoogleAuthCheckerEventHandler(authCode);
			}
		}
		UnityEngine.Debug.Log(string.Format("StatusCode: {0}", statusCode));
		UnityEngine.Debug.Log(string.Format("AuthCode: {0}", authCode));
	}
		
	/// <summary>
	/// Only copies the Play Games display name into UserName.
	/// </summary>
	public static void OnGPlus_IdToken(string Token)
	{
		Singleton<GameManager>.Instance.UserName = PlayGamesPlatform.Instance.GetUserDisplayName();
	}

	/// <summary>
	/// Fetches the server auth code when the local user is already authenticated; otherwise it
	/// authenticates first, and a failed authentication reports null to
	/// GoogleAuthCheckerEventHandler.
	/// </summary>
	public static void FacebookLinkG_PlusLogin()
	{
		if (Social.localUser.authenticated)
		{
			PlayGamesPlatform.Instance.GetServerAuthCode(OnServerAuthCodeRetrieved);
		} else {
			Social.localUser.Authenticate((bool Succ) => {
				if (Succ) {
					PlayGamesPlatform.Instance.GetServerAuthCode(OnServerAuthCodeRetrieved);
				} else {
					if (Singleton<GameManager>.Instance.GoogleAuthCheckerEventHandler != null) {
						Singleton<GameManager>.Instance.GoogleAuthCheckerEventHandler(null);
					}
				}
			});
		}
	}

	/// <summary>
	/// InitializeInstance must come before Activate for the configuration, with saved games
	/// enabled, to take effect; the log line runs as soon as the auth-code request is issued, not
	/// when it completes.
	/// </summary>
	private void GPGConnect()
	{
		PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder().EnableSavedGames().Build();
		PlayGamesPlatform.InitializeInstance(config);
		PlayGamesPlatform.Activate();
		PlayGamesPlatform.Instance.GetServerAuthCode(OnServerAuthCodeRetrieved);
		UnityEngine.Debug.Log("GPG_Connect Succ");
	}

	private void FacebookConnect()
	{
		FB.Init(OnInitComplete);
	}

	private void OnGUI()
	{

	}	

	/// <summary>
	/// Touch input is used on Android and iOS and mouse input everywhere else. SaveData and
	/// SavePlayerData are opened with different names and flags, as defined by JsonBase64Data.
	/// </summary>
	private void Initialize()
	{
		AssetLoadManager = new AssetLoadManager(this);

		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
			TouchInterface = new TouchManager();
		else
			TouchInterface = new MouseManager();

		Instance.SaveData = new JsonBase64Data();
		Instance.SavePlayerData = new JsonBase64Data();
		Instance.SaveData.Open("SaveData.txt", true);
		Instance.SavePlayerData.Open("SavePlayerData", false);
	}

	/// <summary>
	/// Not called from Awake; connects the network session to SocketHost and SocketPort when a
	/// caller asks for it.
	/// </summary>
	public void InitNetWork()
	{
		Singleton<NetworkSession>.Instance.Initialize(false);
		Singleton<NetworkSession>.Instance.Connect(SocketHost, SocketPort);
	}

	private void InitDevice()
	{
		DeviceModel = SystemInfo.deviceModel;
		UnityEngine.Debug.Log("DeviceModel : " + DeviceModel);
	}

	private void InitVar()
	{
	}

	/// <summary>
	/// Clears _initialize, loads the version table and then all game tables before setting it
	/// again, then reloads the saved player string and runs Callback.
	/// </summary>
	public static IEnumerator ReloadTableData(System.Action Callback, CallBackFunc func = null)
	{
		Instance._initialize = false;
        yield return Instance.StartCoroutine(LoadVesionAssetData());
		yield return Instance.StartCoroutine(LoadAssetDatas(func));
		Instance._initialize = true;
		Instance.LoadSaveData();
		if (Callback != null) {
			Callback();
		}
	}

	/// <summary>
	/// DontDestroyOnLoad keeps the manager alive across scene loads. Tables load only on the first
	/// call; onSceneInit runs on every call whether loading happened or not.
	/// </summary>
	public static IEnumerator InitCoroutine(System.Action onSceneInit, CallBackFunc func = null)
	{
        DontDestroyOnLoad(Instance);
		if (!Instance._initialize)
		{
            // On Android the AndroidManager instance is created and kept across scenes before any
            // table is loaded.
            if (Application.platform == RuntimePlatform.Android)
            {
                AndroidManager.GetInstance();
                DontDestroyOnLoad(AndroidManager.GetInstance());
                while (true)
                {
                    if (AndroidManager.GetInstance().IsCountry == false)
                        break;
                }
            }
			yield return Instance.StartCoroutine(LoadAssetDatas(func));
			Instance._initialize = true;
			Instance.LoadSaveData();
		}

		if (onSceneInit != null)
        {
			onSceneInit();
        }
	}

    /// <summary>
    /// Returns at once when the version table already has rows. The bundle and manager are created
    /// only on the first run and are reused afterwards.
    /// </summary>
    public static IEnumerator LoadVesionAssetData()
    {
        if (Instance.VersionManager != null && Instance.VersionManager._dataTable.Count != 0)
            yield break;
        if (Instance.VersDataAssetBundle == null)
        {
            Instance.VersDataAssetBundle = new DataAssetBundle();
            Instance.VersionManager = new VersionManager();
        }

        string VersionTableUrl = Instance.PatchURL + "QOD_PATCH/TEST_VERSION_DATA/VersionTableData.unity3D";

        Instance.VersDataAssetBundle.LoadAssetBundle(VersionTableUrl, -1);
        // This wait has a fixed 10-second deadline and only logs on timeout, so parsing below
        // still runs when the bundle has not finished.
        yield return Instance.StartCoroutine(WaitForAsyncVersionLoadFinished(new DataAssetBundle[] { Instance.VersDataAssetBundle }));

        List<IAsyncLoader> AsyncManagerList = new List<IAsyncLoader>();
        Instance.VersionManager.LoadFromXml(Instance.VersDataAssetBundle.AssetBundleData, "VersionTable");
        AsyncManagerList.Add(Instance.VersionManager);
        yield return Instance.StartCoroutine(WaitForAsyncLoadFinished(AsyncManagerList));
    }


    /// <summary>
    /// Every table manager is replaced with a new instance on each call, so references held to
    /// earlier managers no longer see reloaded data. JapanValue picks which streaming bundle is
    /// loaded.
    /// </summary>
    public static IEnumerator LoadAssetDatas(CallBackFunc Progress)
    {
        Instance.DataAssetBundle = new DataAssetBundle();
        Instance.GroupTableManager = new GroupDataManager();
        Instance.PackageTableManager = new PackageDataManager();
        Instance.EventTableManager = new EventDataManager();
        Instance.ResultTableManager = new ResultTableManager();
        Instance.ItemDataManager = new ItemDataManager();
        Instance.BalloonManager = new BalloonDataManager();
        Instance.DirDataManager = new DirDataManager();
        Instance.DeadTextTableManager = new GameLocalTextDescManager();
        Instance.TipTableManager = new GameLocalTextDescManager();
        Instance.DayResultTableManager = new DayResultTableManager();
        Instance.BGSoundTableManager = new SoundTableManager();
        Instance.QuestTableManager = new QuestTableManager();
        Instance.ThemaLvManager = new ThemaLvTableManager();
        Instance.LvRewardTableManager = new LvRewardTableManager();

        if(!Instance.JapanValue)
        {
            Instance.DataAssetBundle.LoadAssetBundle(AssetHelper.GetStreamingDataPath("DevTable/TableData"), -1);
        }
        else
        {
            Instance.DataAssetBundle.LoadAssetBundle(AssetHelper.GetStreamingDataPath("DevTable/TableData_JAP"), -1);
        }
        yield return Instance.StartCoroutine(WaitForAsyncLoadFinished(new DataAssetBundle[] { Instance.DataAssetBundle }));
        
        // Each LoadFromXml starts parsing its named table from the loaded bundle; the managers are
        // collected so one wait can cover them all and report progress.
        List<IAsyncLoader> AsyncManagerList = new List<IAsyncLoader>();
        Instance.GroupTableManager.LoadFromXml(Instance.DataAssetBundle.AssetBundleData, "GroupDataTable");
        AsyncManagerList.Add(Instance.GroupTableManager);
        Instance.PackageTableManager.LoadFromXml(Instance.DataAssetBundle.AssetBundleData, "PackageDataTable");
        AsyncManagerList.Add(Instance.PackageTableManager);
        Instance.EventTableManager.LoadFromXml(Instance.DataAssetBundle.AssetBundleData, "EventDataTable");
        AsyncManagerList.Add(Instance.EventTableManager);
        Instance.ResultTableManager.LoadFromXml(Instance.DataAssetBundle.AssetBundleData, "ResultDataTable");
        AsyncManagerList.Add(Instance.ResultTableManager);
        Instance.ItemDataManager.LoadFromXml(Instance.DataAssetBundle.AssetBundleData, "ItemDataTable");
        AsyncManagerList.Add(Instance.ItemDataManager);
        Instance.QuestTableManager.LoadFromXml(Instance.DataAssetBundle.AssetBundleData, "QuestDataTable");
        AsyncManagerList.Add(Instance.QuestTableManager);
        Instance.BalloonManager.LoadFromXml(Instance.DataAssetBundle.AssetBundleData, "BalloonDataTable");
        AsyncManagerList.Add(Instance.BalloonManager);
        Instance.DirDataManager.LoadFromXml(Instance.DataAssetBundle.AssetBundleData, "DirDataTable");
        AsyncManagerList.Add(Instance.DirDataManager);
        Instance.DeadTextTableManager.LoadFromXml(Instance.DataAssetBundle.AssetBundleData, "DeadTextTable");
        AsyncManagerList.Add(Instance.DeadTextTableManager);
        Instance.TipTableManager.LoadFromXml(Instance.DataAssetBundle.AssetBundleData, "TipTextDataTable");
        AsyncManagerList.Add(Instance.TipTableManager);
        Instance.ThemaLvManager.LoadFromXml(Instance.DataAssetBundle.AssetBundleData, "ThemaLevelData");
        AsyncManagerList.Add(Instance.ThemaLvManager);
        Instance.LvRewardTableManager.LoadFromXml(Instance.DataAssetBundle.AssetBundleData, "RewardDataTable");
        AsyncManagerList.Add(Instance.LvRewardTableManager);

        Instance.DayResultTableManager.LoadFromXml(Instance.DataAssetBundle.AssetBundleData, "DayResultTable");
        AsyncManagerList.Add(Instance.DayResultTableManager);
        Instance.BGSoundTableManager.LoadFromXml(Instance.DataAssetBundle.AssetBundleData, "BG_SOUND_DATA");
        AsyncManagerList.Add(Instance.BGSoundTableManager);
        AddDocTable("DEAD_DOC");
        AddDocTable("LIVE_DOC");
        AddDocTable("END_DEAD_DOC");
        AddDocTable("END_LIVE_DOC");
        AddDocTable("FIRST_DEAD_DOC");
        AddDocTable("FIRST_LIVE_DOC");

        // LoadSubAssetData has to wait for this, because it reads
        // PackageTableManager.PackageNameList, which is filled by parsing PackageDataTable.
        yield return Instance.StartCoroutine(WaitForAsyncLoadFinished(AsyncManagerList, Progress));
        yield return Instance.StartCoroutine(LoadSubAssetData());
    }

    public static void AddDocTable(string Type)
    {
        DocTableManager Manager = new DocTableManager();
        Manager.LoadFromXml(Instance.DataAssetBundle.AssetBundleData, Type);
        Instance.ResultDocManger[Type] = Manager;
    }

    /// <summary>
    /// Builds one probability table per package name, loading the table named "ProbTable_" plus
    /// that name, so package "A" reads "ProbTable_A". The list is cleared first so a reload does
    /// not add duplicates.
    /// </summary>
    public static IEnumerator LoadSubAssetData()
    {
        List<IAsyncLoader> AsyncManagerList = new List<IAsyncLoader>();
        Instance.ProbTableList.Clear();
        foreach (string SubName in Instance.PackageTableManager.PackageNameList)
        {
            ProbTableManager Data = new ProbTableManager();
            Data.SubName = SubName;
            Data.LoadFromXml(Instance.DataAssetBundle.AssetBundleData, "ProbTable_" + SubName);
            Instance.ProbTableList.Add(Data);
            AsyncManagerList.Add(Data);
        }

        yield return Instance.StartCoroutine(WaitForAsyncLoadFinished(AsyncManagerList));
    }

	/// <summary>
	/// Polls once per frame until every loader reports IsLoaded or 10 seconds of Time.time pass. On
	/// timeout it only logs the type of each unfinished loader and returns normally.
	/// </summary>
	public static IEnumerator WaitForAsyncVersionLoadFinished(IEnumerable<IAsyncLoader> asyncAssetManagers)
	{
        if (asyncAssetManagers == null)
            yield break;

		float startTime = Time.time;
        float endTime = startTime + 10f;

        bool allLoaded = true;

        while (true)
        {
            if (Time.time > endTime)
            {
                allLoaded = false;
                break;
            }

			allLoaded = true;
			// Stops at the first unfinished loader, since one is enough to keep waiting.
			foreach (IAsyncLoader manager in asyncAssetManagers)
			{     
                if (manager.IsLoaded == false)
				{
					allLoaded = false;
					break;
				}
			}

			if (allLoaded == true)
			{
				break;
			}

			yield return null;
        }
		if (allLoaded == false)
		{
			foreach (IAsyncLoader manager in asyncAssetManagers)
			{
				if (manager.IsLoaded == false)
				{
					MyDebug.Debug.Log ("Load Failed: " + manager.GetType ());
				}
			}
		}
	}

	/// <summary>
	/// Like the version wait but with a configurable deadline, 50 seconds by default, progress
	/// reporting through func, and OnTableLoadFailed raised on timeout.
	/// </summary>
	public static IEnumerator WaitForAsyncLoadFinished(IEnumerable<IAsyncLoader> asyncAssetManagers, CallBackFunc func = null, string progressstr = null, float progressvalue = 0, float waitDuration = 50, bool lastLoad = false)
	{
		if (asyncAssetManagers == null)
			yield break;

		float startTime = Time.time;
		float endTime = startTime + waitDuration;

		bool allLoaded = true;

        float tooltiptime = startTime + 3.0f;
        int loadCount = 0;
        float oneManagerProgress = 0.0f;
        foreach (IAsyncLoader manager in asyncAssetManagers)
        {
            loadCount++;
        }
        // progressvalue is the percentage already reached; the remainder is split evenly among the
        // loaders. With progressvalue 40 and 4 loaders each gets (100 - 40) / 4 = 15; at 0, each
        // gets a full 100.
        if (progressvalue == 0)
        {
            oneManagerProgress = 100.0f;
        }
        else
        {
            oneManagerProgress = (100.0f - progressvalue) / loadCount;
        }
        while (true) 
        {
            float totalProgress = 0.0f;
            if (Time.time > endTime) 
            {
                allLoaded = false;
                break;
            }

            if (Time.time >= tooltiptime)
            {
                tooltiptime = Time.time + 3.0f;
            }

			allLoaded = true;
			foreach (IAsyncLoader manager in asyncAssetManagers)
			{
                // PastProgress is stored on the loader, so each change in LoadProgress is reported
                // only once. Arguments are evaluated left to right, so the string shows the value
                // before the increment: from 40 with a loader moving 0 to 0.5 at weight 15, func
                // gets "40" and 47.5.
                if (manager.PastProgress != manager.LoadProgress)
                {
                    totalProgress += manager.LoadProgress * oneManagerProgress;
                    if (func != null)
                        yield return Instance.StartCoroutine(func(((int)progressvalue).ToString(), progressvalue += ((manager.LoadProgress - manager.PastProgress) * oneManagerProgress)));
                    manager.PastProgress = manager.LoadProgress;
                }
                // Breaking at the first unfinished loader means loaders after it are not checked
                // for progress until a later frame.
                if (manager.IsLoaded == false)
				{
					allLoaded = false;
					break;
				}
			}
			
			if (allLoaded == true)
			{
                // One final report with the accumulated value before returning.
                if (func != null)
                    yield return Instance.StartCoroutine(func(((int)progressvalue).ToString(), progressvalue));
				break;
			}

			yield return null;
		}
		if (allLoaded == false)
		{
			foreach (IAsyncLoader manager in asyncAssetManagers)
			{
				if (manager.IsLoaded == false)
				{
					MyDebug.Debug.Log ("Load Failed: " + manager.GetType ());
				}
			}
			if (Instance.OnTableLoadFailed != null)
			{
				Instance.OnTableLoadFailed();
			}
		}
	}

	/// <summary>
	/// Destroys any previous interstitial before creating the new one, attaches the close handler
	/// and starts loading an ad right away.
	/// </summary>
	public void InitAdMob()
	{
        string adUnitId = "YOUR_ADMOB_INTERSTITIAL_UNIT_ID";
        if (AdMob != null)
			AdMob.Destroy();
		AdMob = new InterstitialAd(adUnitId);
		AdMob.OnAdClosed += OnAdMobClosed;
		RequestAdMob();
	}

	/// <summary>
	/// Every close rebuilds the interstitial and requests a fresh ad, so one is loading for the
	/// next ShowAdMobDlg.
	/// </summary>
	public void OnAdMobClosed(object Sender, System.EventArgs Args)
	{
		if (AdMob != null) {
			InitAdMob ();
		}
	}

	public void RequestAdMob()
	{
		AdRequest request = new AdRequest.Builder()
			.Build();
		AdMob.LoadAd(request);

	}

	/// <summary>
	/// Does nothing when no ad has finished loading.
	/// </summary>
	public void ShowAdMobDlg()
	{
		if (AdMob.IsLoaded ()) {
			AdMob.Show ();
		}
	}

	/// <summary>
	/// Splits a long into its high 32 bits (score) and its low 32 bits (country, by truncating
	/// cast); (5L &lt;&lt; 32) | 7 gives score 5 and country 7.
	/// </summary>
	public static void LongToIntegersConvert(long Value, ref int score, ref int country)
	{
		score = (int)(Value >> 32);
		country = (int)Value;
	}

	/// <summary>
	/// Reverse of LongToIntegersConvert: score goes into the high half and country is ORed into the
	/// low half, so 5 and 7 give 21474836487.
	/// </summary>
	public static long GetLongTypeFromIntergers(long score, int country)
	{
		long Buffer = (score << 32) | country;
		return Buffer;
	}

	/// <summary>
	/// Only raises the ShakeStart flag; the shake itself is driven by whatever code reads it.
	/// </summary>
	public static void UICameraShake()
	{
		Instance.ShakeStart = true;
	}	

	/// <summary>
	/// Polls touch or mouse input when a handler is set, then advances the async resource data
	/// every frame.
	/// </summary>
	void Update()
	{
		if (TouchInterface != null) {
			TouchInterface.UpdateTouch ();
		}
		ResourceAsync.AsyncDataUpdate ();
    }

	/// <summary>
	/// Depth-first search that checks the node itself before its children, in child order, and
	/// returns the first exact case-sensitive name match, or null when nothing matches.
	/// </summary>
	public static Transform FindTransform(Transform transform, string name)
	{
		if (transform.name.Equals(name)) {
			return transform;
		}
		for (int ChildIndex = 0; ChildIndex < transform.childCount; ChildIndex++) {
			Transform Found = FindTransform(transform.GetChild(ChildIndex), name);
			if (Found != null) {
				return Found;
			}
		}
		return null;
	}

	/// <summary>
	/// Returns false for a missing player or an empty or null list. Otherwise it marks each quest 1
	/// or 0 against its counter and returns true when any quest ends up marked 1.
	/// </summary>
	public static bool CheckQuestList(List<ClientQuestData> List)
	{
		bool HasCompleted = false;
		RS_ClientUser_Info Player = Singleton<GameManager>.Instance.PlayerData;
		if (Player == null || List == null || List.Count == 0) {
			return false;
		}

		foreach (ClientQuestData Quest in List) {
			QuestDataDesc Desc = Singleton<GameManager>.Instance.QuestTableManager.GetQuestDesc(Quest.QuestData);
			// Quests with no table entry are skipped and left as they are.
			if (Desc == null) {
				continue;
			}

			int? CurrentCount = null;
			switch (Desc.Type) {
			case "LIVECOUNT":
				CurrentCount = Player.QuestLiveCount;
				break;
			case "DEADCOUNT":
				CurrentCount = Player.QuestDeadCount;
				break;
			case "STARCOUNT":
				CurrentCount = Player.QuestStarCount;
				break;
			case "EVENTCOUNT":
				CurrentCount = Player.QuestEventCount;
				break;
			case "ADDREWARDCOUNT":
				CurrentCount = Player.QuestRewardCount;
				break;
			}

			// The matching counter is compared with Desc.Value: a DEADCOUNT quest needing 10 with
			// QuestDeadCount 12 becomes 1. An unknown Type leaves Quest.Value unchanged, so an
			// earlier 1 still counts as completed.
			if (CurrentCount.HasValue) {
				Quest.Value = CurrentCount.Value >= Desc.Value ? 1 : 0;
			}
			if (Quest.Value == 1) {
				HasCompleted = true;
			}
		}
		return HasCompleted;
	}
}
