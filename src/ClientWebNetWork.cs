/*
 * Runs the client's HTTP login sequence through WebNetworkClient.WebPostData coroutines. A version
 * check stores a patch URL; then a chain of requests fetches group, user, quest, item and
 * dead-list data. Each step's callback parses the LitJson reply, copies the values into the
 * GameManager singleton and its PlayerData, and only then starts the next request, so the requests
 * run one after another and never overlap. LockValue marks the chain as busy. Inside the chain, an
 * empty reply, any error not handled by the ERR_INITDATA branch, and the final step all finish
 * through EndInitChain.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using LitJson;

public class ClientWebNetWork : Singleton<ClientWebNetWork>
{
    /// <summary>
    /// Raised only from NetAuthChecker, after the reply's DATA has been stored in
    /// GameManager.PatchURL.
    /// </summary>
    public event OnVoidEvent OnPatchStartEvent;
    public delegate void OnVoidEvent();

    /// <summary>
    /// Raised only from EndInitChain. LockValue is cleared just before the call, so handlers always
    /// receive false.
    /// </summary>
    public event OnBoolEvent OnInitUserInfoEvent;
    public delegate void OnBoolEvent(bool Value);

    /// <summary>
    /// Set while the chain runs and cleared at the end or when a step gets an error or an empty
    /// reply; OnInitUserInfoEvent is raised then too.
    /// </summary>
    public bool LockValue = false;

    public bool IsLockPacket()
    {
        return LockValue;
    }
    public void LockPacket(bool Value)
    {
        LockValue = Value;
    }
    /// <summary>
    /// Ends the chain: clears LockValue and raises OnInitUserInfoEvent with it.
    /// </summary>
    void EndInitChain()
    {
        LockValue = false;
        // The null check skips the call when nothing is subscribed; invoking a null delegate would
        // throw NullReferenceException.
        if (OnInitUserInfoEvent != null) {
            OnInitUserInfoEvent(LockValue);
        }
    }
    /// <summary>
    /// Posts MajorVer and MinVer to AUTH_CHECKER with WebNetworkClient's lock flag raised. Only a
    /// reply with non-empty DATA stores the URL, raises OnPatchStartEvent and lowers both that flag
    /// and LockValue. An empty reply or empty DATA changes nothing.
    /// </summary>
    public void NetAuthChecker()
    {
        WWWForm Form = new WWWForm();
        Form.AddField("MajorVer", Singleton<GameManager>.Instance.MajorVersion);
        Form.AddField("MinVer", Singleton<GameManager>.Instance.MinVersion);

        Singleton<WebNetworkClient>.Instance.LockValueFlag(true);
        StartCoroutine(Singleton<WebNetworkClient>.Instance.WebPostData("AUTH_CHECKER", Form, (string Data) => {
            if (Data.Equals(string.Empty))
                return;

            JsonData jsonObject = JsonMapper.ToObject(Data);

            if (!jsonObject["DATA"].Equals((JsonData)string.Empty))
            {
                Singleton<GameManager>.Instance.PatchURL = jsonObject["DATA"].ToString();

                if (OnPatchStartEvent != null) {
                    OnPatchStartEvent();
                }
				Singleton<WebNetworkClient>.Instance.LockValueFlag(false);
				LockValue = false;
            }
        }));
    }
    /// <summary>
    /// Entry point of the user-data chain. It sets LockValue before posting, and the later steps
    /// rely on that flag staying set. ERR_INITDATA diverts to UserInitGroupRequest, and an empty
    /// error moves on to UserDataRequest.
    /// </summary>
    public void UserGroupRequest()
    {
        WWWForm Form = new WWWForm();
        Form.AddField("Refresh", 0);

        LockValue = true;
        StartCoroutine(Singleton<WebNetworkClient>.Instance.WebPostData("GROUP_INFO", Form, (string Data) => {
            if (Data.Equals(string.Empty))
            {
                EndInitChain();
                return ;
            }

            JsonData jsonObject = JsonMapper.ToObject(Data);
            // The comparison is made against a JsonData built from the string, so the error field
            // must hold exactly ERR_INITDATA with the same case.
            if (jsonObject["error"].Equals((JsonData)"ERR_INITDATA"))
            {
                Debug.Log(jsonObject["error"].ToString());
                UserInitGroupRequest();
                return;
            }


            // Any other error ends the chain here.
            if (jsonObject["error"].Equals((JsonData)string.Empty))
            {
                UserDataRequest();
            }
            else
            {
                EndInitChain();
            }
        }));
    }
	/// <summary>
	/// Posts INIT_GROUPDATA. On an empty error it rejoins the normal path at UserDataRequest, just
	/// as a successful GROUP_INFO reply does.
	/// </summary>
	public void UserInitGroupRequest()
	{
		WWWForm Form = new WWWForm();
		Form.AddField("Refresh", 0);
		
		LockValue = true;
		StartCoroutine(Singleton<WebNetworkClient>.Instance.WebPostData("INIT_GROUPDATA", Form, (string Data) => {
			if (Data.Equals(string.Empty))
			{
				EndInitChain();
				return ;
			}
			
			JsonData jsonObject = JsonMapper.ToObject(Data);
			// A repeat ERR_INITDATA is not retried, which keeps this from looping into another
			// init request; like any other error it ends the chain.
			if (jsonObject["error"].Equals((JsonData)"ERR_INITDATA"))
			{
				EndInitChain();
				return;
			}
			
			if (jsonObject["error"].Equals((JsonData)string.Empty))
			{
				UserDataRequest();
			}
			else
			{
				EndInitChain();
				Debug.Log(jsonObject["error"]);
			}
		}));
	}

    /// <summary>
    /// Reads the player's stats from DATA, hands them to GameManager and then starts the quest
    /// request. Each field is read as text and converted. Convert.ToInt32 throws FormatException on
    /// non-numeric text, and in that case nothing after the failing line in this callback runs.
    /// </summary>
    public void UserDataRequest()
    {
        WWWForm Form = new WWWForm();
        Form.AddField("Refresh", 0);

        LockValue = true;
        StartCoroutine(Singleton<WebNetworkClient>.Instance.WebPostData("USER_INFO", Form, (string Data) => {
            if (Data.Equals(string.Empty))
            {
                EndInitChain();
                return;
            }

            JsonData jsonObject = JsonMapper.ToObject(Data);
            if (!jsonObject["error"].Equals((JsonData)string.Empty))
            {
                EndInitChain();

                Debug.Log(jsonObject["error"].ToString());

                return;
            }

            RS_ClientUser_Info UserInfo = new RS_ClientUser_Info();

            // Level, Rank, LiveDay and BestLiveDay pass through int before the uint cast. For
            // example "12" gives 12, while "-1" wraps to 4294967295 under C#'s default unchecked
            // conversion.
            UserInfo.Level = (uint)Convert.ToInt32(jsonObject["DATA"]["lv"].ToString());
            UserInfo.Rank = (uint)Convert.ToInt32(jsonObject["DATA"]["rank"].ToString());

            UserInfo.HP_Value = Convert.ToInt32(jsonObject["DATA"]["hp"].ToString());
            UserInfo.StressValue = Convert.ToInt32(jsonObject["DATA"]["stress"].ToString());
            // Parsed as float and then truncated toward zero, so "57.8" becomes 57.
            UserInfo.ExpPersent = (int)float.Parse(jsonObject["DATA"]["ExpPersent"].ToString());
            UserInfo.LiveDay = (uint)Convert.ToInt32(jsonObject["DATA"]["LiveDay"].ToString());
			// Key lookups use the exact string, so mixed casings such as Bestliveday and
			// QuestLivecount must match the reply character for character.
			UserInfo.BestLiveDay = (uint)Convert.ToInt32(jsonObject["DATA"]["Bestliveday"].ToString());
            UserInfo.QuestLiveCount = Convert.ToInt32(jsonObject["DATA"]["QuestLivecount"].ToString());
            UserInfo.QuestDeadCount = Convert.ToInt32(jsonObject["DATA"]["QuestDeadcount"].ToString());
            UserInfo.QuestStarCount = Convert.ToInt32(jsonObject["DATA"]["QuestStarcount"].ToString());
            UserInfo.QuestEventCount = Convert.ToInt32(jsonObject["DATA"]["QuestEventCount"].ToString());
            UserInfo.QuestRewardCount = Convert.ToInt32(jsonObject["DATA"]["QuestOneDayRewardCount"].ToString());

            UserInfo.RewardValue = Convert.ToInt32(jsonObject["DATA"]["CalcRewardValue"].ToString());

            // Money, Cash and TUTONUMBER go straight onto the GameManager singleton instead of
            // into UserInfo.
            Singleton<GameManager>.Instance.GameMoney = Convert.ToInt32(jsonObject["DATA"]["Money"].ToString());
            Singleton<GameManager>.Instance.Cash = Convert.ToInt32(jsonObject["DATA"]["Cash"].ToString());
            Singleton<GameManager>.Instance.TutorialNumber = Convert.ToInt32(jsonObject["DATA"]["TUTONUMBER"].ToString());

            // UserInfo is handed over before GameSaveData and SetPlayerData are called, and the
            // quest request starts only after all three return.
            GameManager.InitPlayerDataSave(UserInfo);
            GameManager.GameSaveData();
            GameManager.SetPlayerData();

            UserQuestDataRequest();

        }));
    }
    /// <summary>
    /// This step does not set LockValue itself; it depends on UserDataRequest having set it earlier
    /// in the chain.
    /// </summary>
    public void UserQuestDataRequest()
    {
        WWWForm Form = new WWWForm();
        Form.AddField("Refresh", 0);

        StartCoroutine(Singleton<WebNetworkClient>.Instance.WebPostData("QUEST_INFO", Form, (string Data) =>
        {
            if (Data.Equals(string.Empty)) {
                EndInitChain();
                Debug.Log("NO Data");
                return;
            }

            JsonData jsonObject = JsonMapper.ToObject(Data);
            if (!jsonObject["error"].Equals((JsonData)string.Empty))
            {
                EndInitChain();
                    
                Debug.Log(jsonObject["error"].ToString());

                return;
            }

            JsonData QuestDataArray = jsonObject["DATA"];

            int QuestListCount = QuestDataArray.Count;
            List<ClientQuestData> ClientQuestList = new List<ClientQuestData>();

            // Each DATA element is an object with ID and ACTIVE fields. An empty array adds
            // nothing, but the callback still goes on to CheckQuestList and the item request.
            for (int i = 0; i < QuestListCount; i++)
            {
                JsonData QuestDataObj = QuestDataArray[i];

                ClientQuestData QuestData = new ClientQuestData();
                QuestData.QuestData = Convert.ToInt32(QuestDataObj["ID"].ToString());
                QuestData.Value = Convert.ToInt32(QuestDataObj["ACTIVE"].ToString());

                Singleton<GameManager>.Instance.PlayerData.UserQuestList.Add(QuestData);
            }

            GameManager.GameQuestDataSave(ClientQuestList);
            GameManager.SetPlayerQuestData();

            // QuestNewValue simply mirrors CheckQuestList's result for the whole UserQuestList.
            if (GameManager.CheckQuestList(Singleton<GameManager>.Instance.PlayerData.UserQuestList))
            {
                Singleton<GameManager>.Instance.QuestNewValue = true;
            }
            else
            {
                Singleton<GameManager>.Instance.QuestNewValue = false;
            }

            UserItemDataRequest();

        }));
    }
    /// <summary>
    /// Unlike the quest reply, each DATA element here is a bare number rather than an object.
    /// </summary>
    public void UserItemDataRequest()
    {
        WWWForm Form = new WWWForm();
        Form.AddField("Refresh", 0);

        StartCoroutine(Singleton<WebNetworkClient>.Instance.WebPostData("ITEM_INFO", Form, (string Data) =>
        {
            if (Data.Equals(string.Empty)) {
                EndInitChain();
                Debug.Log("NO Data");
                return;
            }

            JsonData jsonObject = JsonMapper.ToObject(Data);
            if (!jsonObject["error"].Equals((JsonData)string.Empty))
            {
                EndInitChain();

                Debug.Log(jsonObject["error"].ToString());

                return;
            }

            JsonData PlayerItemArray = jsonObject["DATA"];
            int UserHaveItemCount = PlayerItemArray.Count;

            for (int i = 0; i < UserHaveItemCount; i++)
            {
                JsonData ItemEntry = PlayerItemArray[i];

                // SaveData is passed whole to the constructor. C# definite assignment therefore
                // requires every field of this value type to be set first, so any field added to
                // ItemData must also be assigned here.
                ItemData SaveData;

                SaveData.ItemIndex = (uint)Convert.ToInt32(ItemEntry.ToString());

                ClientItemData ItemDataResult = new ClientItemData(SaveData);

                Singleton<GameManager>.Instance.PlayerData.UserItemList.Add(ItemDataResult);
            }

            GameManager.SetPlayerActiveItemData();

            UserDiaryDeadData();
        }));
    }

    /// <summary>
    /// Final step of the chain. After the dead list is read, EndInitChain runs; this is the only
    /// place the chain ends after every request has succeeded.
    /// </summary>
    public void UserDiaryDeadData()
    {
        WWWForm Form = new WWWForm();
        Form.AddField("Refresh", 0);

        StartCoroutine(Singleton<WebNetworkClient>.Instance.WebPostData("DIARY_INFO", Form, (string Data) =>
        {
            if (Data.Equals(string.Empty)) {
                EndInitChain();
                Debug.Log("NO Data");
                return;
            }

            JsonData jsonObject = JsonMapper.ToObject(Data);
            // Any error ends the chain early; "No DieList" (no deaths yet) counts as normal
            // completion.
            if (!jsonObject["error"].Equals((JsonData)string.Empty))
            {
                EndInitChain();

                Debug.Log(jsonObject["error"].ToString());

                return;
            }

            JsonData DeadListArray = jsonObject["DATA"];
            int DeadListCount = DeadListArray.Count;

            for (int i = 0; i < DeadListCount; i++)
            {
                JsonData DeadEntry = DeadListArray[i];

                // Each element is a bare integer ID, appended in reply order.
                int ID = Convert.ToInt32(DeadEntry.ToString());

                Singleton<GameManager>.Instance.PlayerData.UserDeadList.Add(ID);
            }

            EndInitChain();

        }));
    }
}
