/*
 * Drives one reusable NGUI pop-up that shows confirmation, notice, reward, level-up, rank-up,
 * revival and death prompts, and turns button presses into events. A caller first calls
 * SetSubMsgTypeData, which resets the shared widgets and dispatches to a per-kind builder. The
 * builder fills the labels, icon, cost row and button layout, records the kind in CurMsgType and
 * stores IDs in SaveTypeID and SaveParam0. SubMsgBoxShow then pops the box in with scale tweens.
 * On button release, OnOkBtnEvent or OnRewardBtnEvent reads CurMsgType and the saved IDs to raise
 * the matching public event, usually followed by OnOkEventHandler. Each builder picks Korean or
 * Japanese text from GameManager.JapanValue when it runs.
 */
using UnityEngine;
using LitJson;

/// <summary>
/// One component serves every message kind. Callers subscribe to the public events, fill the box
/// with SetSubMsgTypeData, then show it with SubMsgBoxShow. The setup call must come first, because
/// the button handlers act on whatever CurMsgType and saved IDs it left behind.
/// </summary>
public class SubMsgBoxUI : MonoBehaviour
{
    //------------------------------------------------------------------
    [System.Serializable]
    public class UISubMsgBoxGroup
    {
        /// <summary>
        /// The serializable group holds scene references filled in the Unity inspector, and every
        /// method reaches its widgets through UIGroup. Each reference must be assigned for the
        /// message kinds that use it, since the builders dereference them without checks.
        /// </summary>
        public UILabel MsgLabel;
        /// <summary>
        /// CharSpr is the icon above the message. SetItemICon rewrites its atlas, sprite name,
        /// size, scale and rotation. The level-up, rank-up, revival and death layouts hide it, and
        /// LevelUpEnd and RankUpEnd make it visible again.
        /// </summary>
        public UISprite CharSpr;
        public UILabel SubTitle;
        public UIButton CancelBtn;
        public UILabel CancelLabel;
        /// <summary>
        /// OkBtn and RewardBtn share one place in the buy button group: RewardBtnShow and OkBtnShow
        /// always activate one of the two and deactivate the other.
        /// </summary>
        public UIButton OkBtn;
        public UILabel OkLabel;
        public UIButton RewardBtn;
        public UILabel RewardLabel;
        public GameObject BuyGroup;
        public GameObject RewardGroup;
        /// <summary>
        /// SetSubMsgTypeData does not reset the cost row, so most builders set CostObj themselves.
        /// A builder that returns early on a failed table lookup leaves it as the previous message
        /// left it.
        /// </summary>
        public GameObject CostObj;
        public UILabel CostValue;
        public UISprite CostSpr;
        //////////////////////////////////////////////
        public GameObject BuyBtnGroup;
        public GameObject ErrorBtnGroup;
        public UIButton ErrorOkBtn;
        public UILabel ErrorLabel;


        /// <summary>
        /// PackageAtls is used for package icons. IConAtls is the default atlas and also the
        /// fallback when a sprite name is missing from the chosen atlas.
        /// </summary>
        public UIAtlas PackageAtls;
        public UIAtlas IConAtls;

        /// <summary>
        /// SetItemICon picks these per-category atlases from an OBJ item's TypeAttr string;
        /// EmotiAtlas is used for IMOTI items.
        /// </summary>
        public UIAtlas BusAtlas;
        public UIAtlas SubAtlas;
        public UIAtlas CarAtlas;
        public UIAtlas WorkAtlas;
        public UIAtlas SchoolAtlas;
        public UIAtlas FitnessAtlas;
        public UIAtlas MovieAtlas;
        public UIAtlas EmotiAtlas;

        public GameObject LevelUpGroup;         // 레벨업 배경 그룹
        /// <summary>
        /// PlayerSet reparents a character object under PlayerPos so it appears inside the level-up
        /// layout.
        /// </summary>
        public GameObject PlayerPos;
        /// <summary>
        /// LvUpEffect is shown by LvUpGroupData and hidden by RankUpData; CallBack tweens its scale
        /// only for level-up messages.
        /// </summary>
        public UISprite LvUpEffect;
        /// <summary>
        /// IsRankUpObj and RankUpLabel carry the body text of both the level-up and the rank-up
        /// layouts.
        /// </summary>
        public GameObject IsRankUpObj;
        public UILabel RankUpLabel;


        /// <summary>
        /// DieReconfirmData fills the death layout with the formatted reward cost and experience
        /// values.
        /// </summary>
        public GameObject DeadGroup;
        public UILabel DeadRewardCostLabel;
        public UILabel DeadExpLabel;
        
        /// <summary>
        /// RevivalData writes the next stage name into RevivalNextThemaLabel in Korean mode or
        /// JAPRevivalNextThemaLabel in Japanese mode. RevivalCostObj is shown only when no ad is
        /// involved.
        /// </summary>
        public GameObject RevivalObj;
        public GameObject RevivalCostObj;
        public UILabel RevivalCostLabel;
        public UILabel RevivalNextThemaLabel;
        public UILabel JAPRevivalNextThemaLabel;
        /// <summary>
        /// LvUpGroupData shows LevelUpRewardGroup only for a non-zero reward.
        /// </summary>
        public GameObject LevelUpRewardGroup;
        public UILabel LevelUpRewardLabel;

        /// <summary>
        /// GroupOkLabel is relabeled only in Japanese mode, in Start; otherwise it keeps the text
        /// set in the scene.
        /// </summary>
        public UILabel GroupOkLabel;

        /// <summary>
        /// Start toggles these language-specific objects once, so a later change of JapanValue does
        /// not swap them.
        /// </summary>
        public GameObject KorObj;
        public GameObject JapObj;
        public GameObject DeadKorObj;
        public GameObject DeadJapObj;

        public UILabel GoldLabel;
    }
    //-------------------------------------------------------------
    public delegate void BuyItemEvent(int ItemType, int ItemID, int CostType);
    /// <summary>
    /// The single int of PackageEvent is a package slot for OnPackageEventHandler and
    /// OnUpPackagePerEventHandler. OnUserPassEventHandler uses it for the pass cost and
    /// OnQuestRewardEventHandler for the quest ID.
    /// </summary>
    public delegate void PackageEvent(int Slot);
    /// <summary>
    /// SendRealDie passes the die ID and event ID saved by DieReconfirmData into this delegate.
    /// </summary>
    public delegate void ResultEvent(int die, int param);
    /// <summary>
    /// RevivalEvent passes 1 when the reward button was used and 0 when OK was used.
    /// </summary>
    public delegate void RevivalReturnEvent(int Ads);
    public delegate void VoidEvent();
    //-------------------------------------------------------------
    public UISubMsgBoxGroup UIGroup = new UISubMsgBoxGroup();
    /// <summary>
    /// SaveTypeID holds the item ID for ITEM_BUY_MSG and the die ID for DIE_RECONFIRM_MSG.
    /// OnOkBtnEvent reads it back, and hiding the box resets it to -1.
    /// </summary>
    protected int SaveTypeID = -1;
    /// <summary>
    /// CurMsgType is set by a builder and read by both button handlers. SetSubMsgTypeData resets it
    /// to NONE_MSG first, so a builder that returns early or never assigns it (ErrorMsgData,
    /// ErrorMsgDataValue, ItemBuyReconfirmData) leaves NONE_MSG, and OK then only raises
    /// OnOkEventHandler.
    /// </summary>
    public SharedData.SUB_MSG_TYPE CurMsgType = SharedData.SUB_MSG_TYPE.NONE_MSG;
    /// <summary>
    /// SaveParam0 holds a package slot, quest ID, pass cost or event ID depending on the message
    /// kind. It is reset to -1 when the box is hidden.
    /// </summary>
    protected int SaveParam0 = -1;
    //-------------------------------------------------------------
    public event VoidEvent OnCancelEventHandler = null;
    //-------------------------------------------------------------
    public event VoidEvent OnOkEventHandler = null;
    /// <summary>
    /// OnLevelOkEvent and OnRankOkEvent are raised by OK on the level-up and rank-up layouts, after
    /// the icon is made visible again.
    /// </summary>
    public event VoidEvent OnLevelOkEvent = null;
    public event VoidEvent OnRankOkEvent = null;
    /// <summary>
    /// OneDayRewardEventHandler serves ONE_DAY_RECONFIRM_MSG, while OnDayRewardEventHandler serves
    /// DAY_REWARD_EVENTMSG. The two are separate events.
    /// </summary>
    public event VoidEvent OneDayRewardEventHandler = null;
    public event PackageEvent OnUserPassEventHandler = null;
    public event PackageEvent OnQuestRewardEventHandler = null;
    /// <summary>
    /// OnBuyItemEventHandler receives the type code chosen in SendItemBuy, the saved item ID, and a
    /// cost type of 1.
    /// </summary>
    public event BuyItemEvent OnBuyItemEventHandler = null;
    public event ResultEvent OnRestartEventHandler = null;
    public event PackageEvent OnPackageEventHandler = null;
    public event PackageEvent OnUpPackagePerEventHandler = null;
    public event RevivalReturnEvent OnRevivalEventHandler = null;
    /// <summary>
    /// OnGameUpdateEventHandler fires for UPDATE_MSG. That is the only kind whose OK press does not
    /// also raise OnOkEventHandler.
    /// </summary>
    public event VoidEvent OnGameUpdateEventHandler = null;
    /// <summary>
    /// OnReconnectEventHandler is raised for NET_GROUP_START_MSG; OnNetReconnectEventHandler is
    /// raised for RECONNECT_MSG.
    /// </summary>
    public event VoidEvent OnReconnectEventHandler = null;
    public event VoidEvent OnNetReconnectEventHandler = null;
    public event VoidEvent OnReloadTableEvent = null;
    public event VoidEvent OnDayRewardEventHandler = null;
    public event VoidEvent AutoLoginEventHandler = null;

    //-------------------------------------------------------------
    void Start()
    {
        // All three buttons fire on release, not on press, so a drag that ends off the button does
        // not trigger them.
        UIHelper.RegisterUIButtonHandler(this.UIGroup.CancelBtn, this.gameObject, OnCancelEvent, UIButtonMessage.Trigger.OnRelease);
        UIHelper.RegisterUIButtonHandler(this.UIGroup.OkBtn, this.gameObject, OnOkBtnEvent, UIButtonMessage.Trigger.OnRelease);
        UIHelper.RegisterUIButtonHandler(this.UIGroup.RewardBtn, this.gameObject, OnRewardBtnEvent, UIButtonMessage.Trigger.OnRelease);

        // The error group's OK goes to the same OnOkBtnEvent, so its effect depends on CurMsgType,
        // whichever button group is visible.
        UIHelper.RegisterUIButtonHandler(this.UIGroup.ErrorOkBtn, this.gameObject, OnOkBtnEvent, UIButtonMessage.Trigger.OnRelease);


        // JapanValue is read once here for the static button labels and language objects. The
        // builders read it again each time they run.
        if(Singleton<GameManager>.Instance.JapanValue == true)
        {
            UIHelper.SetLabelText(this.UIGroup.OkLabel, "確認");
            UIHelper.SetLabelText(this.UIGroup.GroupOkLabel, "確認");
            UIHelper.SetLabelText(this.UIGroup.CancelLabel, "キャンセル");
            UIHelper.SetLabelText(this.UIGroup.RewardLabel, "広告視聴");
            UIHelper.SetLabelText(this.UIGroup.GoldLabel, "ゴールド 補償");

            this.UIGroup.JapObj.SetActive(true);
            this.UIGroup.KorObj.SetActive(false);
            this.UIGroup.DeadJapObj.SetActive(true);
            this.UIGroup.DeadKorObj.SetActive(false);
        }
        else
        {
            // In Korean mode the button labels keep the text set in the scene; only the language
            // objects are toggled.
            this.UIGroup.JapObj.SetActive(false);
            this.UIGroup.KorObj.SetActive(true);
            this.UIGroup.DeadJapObj.SetActive(false);
            this.UIGroup.DeadKorObj.SetActive(true);
        }
    }
    //-------------------------------------------------------------
    private void BuyTypeBtnGroupShow(bool Show = false)
    {
        // The default argument false shows the single-button error group, which is the state
        // SetSubMsgTypeData resets to before each builder runs.
        this.UIGroup.BuyBtnGroup.SetActive(Show);
        this.UIGroup.ErrorBtnGroup.SetActive(!Show);
    }
    //-------------------------------------------------------------
    public void SetSubMsgTypeData(SharedData.SUB_MSG_TYPE Type, int TypeID, string LocalID = null, bool AdsValue = false, int Param0 = -1, int Param1 = -1, int Param2 = 0)
    {
        // The kind is cleared before dispatch, so a type the switch does not handle leaves
        // NONE_MSG, with only this reset applied.
        this.CurMsgType = SharedData.SUB_MSG_TYPE.NONE_MSG;
        // Every message starts with the single-OK error group. Builders that need Cancel switch to
        // the buy group themselves.
        BuyTypeBtnGroupShow(false);

        // The large layouts are hidden so a previous level-up, death or revival screen does not
        // stay behind the new content.
        this.UIGroup.LevelUpGroup.SetActive(false);
        this.UIGroup.DeadGroup.SetActive(false);
        this.UIGroup.RevivalObj.SetActive(false);

        // The subtitle is re-shown because the revival and death builders hide it and nothing else
        // restores it.
        this.UIGroup.SubTitle.gameObject.SetActive(true);

        // The optional arguments change meaning per kind. TypeID may be a slot, item, package,
        // quest or die ID, or a reward or cost amount. LocalID is the text shown for notice kinds.
        // Param0 to Param2 carry event IDs, ad flags, costs and experience.
        switch (Type)
        {
            case SharedData.SUB_MSG_TYPE.PACKAGE_SELECT_MSG:        // 패키지 정보 확인 메세지
                {
                    PackaInfoSubMsgData(TypeID);
                }
                break;
            case SharedData.SUB_MSG_TYPE.ITEM_BUY_MSG:              // 아이템 구매 메세지
                {
                    ItemBuySubMsgBoxData(TypeID, AdsValue);
                }
                break;
            case SharedData.SUB_MSG_TYPE.ITEM_RECONFIRM_MSG:        // 아이템 구매 재확인 메세지
                {
                    ItemBuyReconfirmData(TypeID, LocalID);
                }
                break;
            case SharedData.SUB_MSG_TYPE.DIE_RECONFIRM_MSG:         // 체력 감소 확인 메세지
                {
                    // For death, TypeID is the die ID, Param0 the event ID, Param1 the reward cost
                    // and Param2 the experience shown.
                    DieReconfirmData(TypeID, Param0, LocalID, Param1, Param2);
                }
                break;
            case SharedData.SUB_MSG_TYPE.ERROR_MSG:
                {
                    ErrorMsgData(LocalID);
                }
                break;
            case SharedData.SUB_MSG_TYPE.APP_QUIT:
                {
                    AppQuit(LocalID);
                }
                break;
            case SharedData.SUB_MSG_TYPE.PASS_RECONFIRM_MSG:
                {
                    PassMsgData(TypeID);
                }
                break;

            case SharedData.SUB_MSG_TYPE.LEVEL_UP_MSG:
                {
                    // The level-up reward amount arrives in Param0; 0 hides the reward row.
                    LvUpGroupData(Param0);
                }
                break;

            case SharedData.SUB_MSG_TYPE.RANK_UP_MSG:
                {
                    RankUpData();
                }
                break;
            case SharedData.SUB_MSG_TYPE.REVIVAL_RECONFIRM_MSG:
                {
                    // For revival, TypeID is the package ID, Param0 the ad flag (0 means no ad)
                    // and Param1 the revival cost.
                    RevivalData(TypeID, Param0, Param1);
                }
                break;
            case SharedData.SUB_MSG_TYPE.ONE_DAY_RECONFIRM_MSG:
                {
                    // The one-day reward amount arrives in Param1, not in TypeID.
                    OneDayReward(Param1);
                }
                break;
            case SharedData.SUB_MSG_TYPE.UPDATE_MSG:
                {
                    UpdateData(LocalID);
                }
                break;
            case SharedData.SUB_MSG_TYPE.QUEST_MSG:
                {
                    QuestRewardData(TypeID);
                }
                break;
            case SharedData.SUB_MSG_TYPE.NET_GROUP_START_MSG:
                {
                    NetReConnect(LocalID);
                }
                break;
            case SharedData.SUB_MSG_TYPE.GOOGLE_LINK_MSG:
                {
                    GoogleLink(LocalID);
                }
                break;
            case SharedData.SUB_MSG_TYPE.RECONNECT_MSG:
                {
                    ReConnect(LocalID);
                }
                break;
            case SharedData.SUB_MSG_TYPE.TWOBTN_APP_QUIT:
                {
                    TwoBtnAppQuit(LocalID);
                }
                break;
            case SharedData.SUB_MSG_TYPE.TABLE_RELOAD:
                {
                    ReloadMsgData(LocalID);
                }
                break;
            case SharedData.SUB_MSG_TYPE.DAY_REWARD_EVENTMSG:
                {
                    // TypeID carries the accumulated reward amount to display, not an ID.
                    DayRewardData(TypeID);
                }
                break;
            case SharedData.SUB_MSG_TYPE.PACKAGE_UP_SELECT_MSG:
                {
                    PackaUpSubMsgData(TypeID);
                }
                break;
            case SharedData.SUB_MSG_TYPE.ERROR_VALUE_MSG:
                {
                    // TypeID carries the number shown in the cost row beneath the text.
                    ErrorMsgDataValue(LocalID, TypeID);
                }
                break;

            case SharedData.SUB_MSG_TYPE.AUTO_LOGIN_MSG:
                {
                    AutoLogin_Msg(LocalID);
                }
                break;
        }
    }
    //-------------------------------------------------------------
    private void DayRewardData(int RewardCost)
    {
        // The kind is set before any widget work, so the reward button's dispatch works even
        // though no lookup can fail here. The n0 format adds group separators and drops decimals;
        // for example, 12345 shows as "12,345" under a culture that uses commas.
        this.CurMsgType = SharedData.SUB_MSG_TYPE.DAY_REWARD_EVENTMSG;
        string Result = string.Format("{0:n0}", RewardCost);
        this.UIGroup.MsgLabel.gameObject.SetActive(true);
        // With scale (1,1), SetItemICon keeps its own default scale of 1.5 and the five-degree
        // tilt step for a non-package icon.
        SetItemICon("item_money_3", Singleton<GameManager>.Instance.JapanValue == true ? "累積補償受ける" : "생존 누적보상", new Vector2(1f, 1f));
        UIHelper.SetLabelText(this.UIGroup.MsgLabel, "[000000]" + (Singleton<GameManager>.Instance.JapanValue == true ? "累積生存補償を受けますか?" : "누적 생존 보상을 받으시겠습니까?"));
        this.UIGroup.MsgLabel.gameObject.SetActive(true);
        this.UIGroup.CostObj.SetActive(true);
        UIHelper.SetLabelText(this.UIGroup.CostValue, Result);
        BuyTypeBtnGroupShow(true);
        // The reward button replaces OK here. Both that button and OK would route this kind to
        // DayRewardEvent, through OnRewardBtnEvent and OnOkBtnEvent.
        RewardBtnShow(true);
        this.UIGroup.OkBtn.isEnabled = true;
    }
    //-------------------------------------------------------------
    private void GoogleLink(string LocalID)
    {
        // The plain notice builders (GoogleLink, NetReConnect, ReConnect, UpdateData, AppQuit,
        // ReloadMsgData, ErrorMsgData) share these steps and differ only in the CurMsgType they
        // record. They keep the single-OK error group from the reset.
        this.UIGroup.CostObj.SetActive(false);
        this.UIGroup.MsgLabel.gameObject.SetActive(true);
        // An empty sprite name makes SetItemICon show icon_lock at the default atlas, while the
        // second argument becomes the subtitle.
        SetItemICon(string.Empty, Singleton<GameManager>.Instance.JapanValue == true ? "通知" : "알림", new Vector2(1f, 1f));
        // The caller's text is shown verbatim after the NGUI color tag that makes it black.
        UIHelper.SetLabelText(this.UIGroup.MsgLabel, "[000000]" + LocalID);
        RewardBtnShow(false);
        this.CurMsgType = SharedData.SUB_MSG_TYPE.GOOGLE_LINK_MSG;
    }
    //-------------------------------------------------------------
    private void NetReConnect(string LocalID)
    {
        this.UIGroup.CostObj.SetActive(false);
        this.UIGroup.MsgLabel.gameObject.SetActive(true);
        SetItemICon(string.Empty, Singleton<GameManager>.Instance.JapanValue == true ? "通知" : "알림", new Vector2(1f, 1f));
        UIHelper.SetLabelText(this.UIGroup.MsgLabel, "[000000]" +LocalID);
        RewardBtnShow(false);
        this.CurMsgType = SharedData.SUB_MSG_TYPE.NET_GROUP_START_MSG;
    }
    //-------------------------------------------------------------
    private void ReConnect(string LocalID)
    {
        this.UIGroup.CostObj.SetActive(false);
        this.UIGroup.MsgLabel.gameObject.SetActive(true);
        SetItemICon(string.Empty, Singleton<GameManager>.Instance.JapanValue == true ? "通知" : "알림", new Vector2(1f, 1f));
        UIHelper.SetLabelText(this.UIGroup.MsgLabel, "[000000]" + LocalID);
        RewardBtnShow(false);
        this.CurMsgType = SharedData.SUB_MSG_TYPE.RECONNECT_MSG;
    }
    //-------------------------------------------------------------
    public void QuestRewardData(int QuestID)
    {
        // The kind and quest ID are recorded before the lookup. If the quest is missing, OK still
        // sends the quest ID even though the box was not refilled.
        this.CurMsgType = SharedData.SUB_MSG_TYPE.QUEST_MSG;
        this.SaveParam0 = QuestID;
        QuestDataDesc CheckDesc = Singleton<GameManager>.Instance.QuestTableManager.GetQuestDesc(QuestID);
        if (CheckDesc == null)
            return;
        int CostValue = CheckDesc.Cost;
        // An explicit scale of 1.7 overrides SetItemICon's default icon scale.
        SetItemICon("menu_diary_icon01", Singleton<GameManager>.Instance.JapanValue == true ? "通知" : "알림", new Vector2(1.7f, 1.7f));

        BuyTypeBtnGroupShow(true);
        this.UIGroup.MsgLabel.gameObject.SetActive(true);
        UIHelper.SetLabelText(this.UIGroup.MsgLabel, "[000000]" + (Singleton<GameManager>.Instance.JapanValue == true ? "クエスト補償を受けますか?" : "퀘스트 보상을 받으시겠습니까?"));
        // The quest's Cost is shown as the reward amount; for example, 500 shows as "500".
        string Result = string.Format("{0:n0}", CostValue);
        this.UIGroup.CostObj.SetActive(true);
        UIHelper.SetLabelText(this.UIGroup.CostValue, Result);
        RewardBtnShow(false);
        this.UIGroup.OkBtn.isEnabled = true;
    }
    //-------------------------------------------------------------
    public void OneDayReward(int Cost)
    {
        // Unlike DayRewardData, this keeps OK visible and hides the reward button, so OK routes
        // the kind to OneDayRewardEvent.
        this.CurMsgType = SharedData.SUB_MSG_TYPE.ONE_DAY_RECONFIRM_MSG;
        string Result = string.Format("{0:n0}", Cost);
        this.UIGroup.MsgLabel.gameObject.SetActive(true);
        SetItemICon("item_money_3", Singleton<GameManager>.Instance.JapanValue == true ? "追加補償" : "추가 보상", new Vector2(1f, 1f));
        UIHelper.SetLabelText(this.UIGroup.MsgLabel, "[000000]" + (Singleton<GameManager>.Instance.JapanValue == true ? "広告視聴後追加補償を受けます。" : "광고 시청후 추가 보상을 받습니다."));
        this.UIGroup.MsgLabel.gameObject.SetActive(true);
        this.UIGroup.CostObj.SetActive(true);
        UIHelper.SetLabelText(this.UIGroup.CostValue, Result);
        BuyTypeBtnGroupShow(true);
        RewardBtnShow(false);
        this.UIGroup.OkBtn.isEnabled = true;
    }
    //-------------------------------------------------------------
    public void RevivalData(int PackageID, int AdsValue, int Cost)
    {
        // On a missing package the method returns before setting CurMsgType, which stays NONE_MSG
        // from the reset.
        PackageDataDesc CheckInfo = Singleton<GameManager>.Instance.PackageTableManager.GetPackageDataDesc(PackageID);
        if (CheckInfo == null)
            return;

        // The stage name comes from the package's NextStage, is wrapped in red brackets, and goes
        // only into the label for the active language.
        string StageName = Singleton<GameManager>.Instance.GroupTableManager.GetStageName(CheckInfo.NextStage);
        if(Singleton<GameManager>.Instance.JapanValue == false)
            UIHelper.SetLabelText(this.UIGroup.RevivalNextThemaLabel, "[ff0000][" + StageName + "]");
        else
            UIHelper.SetLabelText(this.UIGroup.JAPRevivalNextThemaLabel, "[ff0000][" + StageName + "]");

        // Subtitle, message and cost row are hidden because the revival layout carries its own
        // text inside RevivalObj.
        this.UIGroup.SubTitle.gameObject.SetActive(false);
        this.UIGroup.MsgLabel.gameObject.SetActive(false);
        this.UIGroup.CostObj.SetActive(false);

        string Result = string.Format("{0:n0}", Cost);

        BuyTypeBtnGroupShow(true);
        this.UIGroup.CharSpr.gameObject.SetActive(false);
        this.UIGroup.RevivalObj.SetActive(true);
        

        // AdsValue 0 shows the cost and OK, and OK sends RevivalEvent(0). Any other value hides
        // the cost and shows the reward button, which sends RevivalEvent(1).
        if (AdsValue == 0)
        {
            this.UIGroup.RevivalCostObj.SetActive(true);
            UIHelper.SetLabelText(this.UIGroup.RevivalCostLabel, Result);
            RewardBtnShow();
        }
        else
        {
            this.UIGroup.RevivalCostObj.SetActive(false);
            RewardBtnShow(true);
        }

        // CurMsgType is set only after the layout is complete, at the end.
        this.CurMsgType = SharedData.SUB_MSG_TYPE.REVIVAL_RECONFIRM_MSG;
    }
    //-------------------------------------------------------------
    public void PlayerSet(SequenceList Player)
    {
        // The character is deactivated while it is moved and reactivated afterwards. Scale one and
        // position zero are set after reparenting so it sits exactly on PlayerPos in that parent's
        // space.
        Player.transform.gameObject.SetActive(false);
        Player.transform.parent = this.UIGroup.PlayerPos.transform;
        Player.transform.localScale = Vector3.one;
        Player.transform.localPosition = Vector3.zero;
        Player.transform.gameObject.SetActive(true);
        Player.SetSequenceAni(2, false);    // 캐릭터 레벨업 셋팅 합니다.  
    }
    //-------------------------------------------------------------
    private void LvUpGroupData(int Reward)
    {
        // The subtitle is forced visible because the revival and death layouts may have hidden it.
        this.UIGroup.SubTitle.gameObject.SetActive(true);
        UIHelper.SetLabelText(this.UIGroup.SubTitle, Singleton<GameManager>.Instance.JapanValue == true ? "レベルアップ" : "레벨상승");

        this.UIGroup.LevelUpGroup.SetActive(true);
        this.UIGroup.IsRankUpObj.SetActive(false);
        this.UIGroup.LvUpEffect.gameObject.SetActive(true);
        // Below level 5 the exam branch is skipped and the generic level-up text is shown.
        if (Singleton<GameManager>.Instance.PlayerData.Level >= 5)
        {
            // This starting value is always replaced, because the switch below has a default case;
            // ranks other than 1 to 4 get the default text.
            string RankResult = Singleton<GameManager>.Instance.JapanValue == true ? "インターン" : "인턴";

            switch (Singleton<GameManager>.Instance.PlayerData.Rank)
            {
                case 1:
                    {
                        RankResult = Singleton<GameManager>.Instance.JapanValue == true ? "社寺" : "사원";
                        break;
                    }
                case 2:
                    {
                        RankResult = Singleton<GameManager>.Instance.JapanValue == true ? "主任" : "주임";
                        break;
                    }
                case 3:
                    {
                        RankResult = Singleton<GameManager>.Instance.JapanValue == true ? "係長" : "대리";
                        break;
                    }
                case 4:
                    {
                        RankResult = Singleton<GameManager>.Instance.JapanValue == true ? "課長" : "과장";
                        break;
                    }
                default:
                    {
                        RankResult = Singleton<GameManager>.Instance.JapanValue == true ? "MASTER" : "만능";
                        break;
                    }
            }



            // The exam notice names the player's current rank. Rank 1 qualifies at any level from
            // 5, rank 2 needs level 10, rank 3 needs 15 and rank 4 needs 20. For example, level 12
            // with rank 2 shows the notice, while level 12 with rank 3 falls to the generic text.
            int CurLevel = (int)Singleton<GameManager>.Instance.PlayerData.Level;
            int CurRank = (int)Singleton<GameManager>.Instance.PlayerData.Rank;
            if (CurRank == 1)
            {
                this.UIGroup.IsRankUpObj.SetActive(true);
                if (Singleton<GameManager>.Instance.JapanValue == true)
                    UIHelper.SetLabelText(this.UIGroup.RankUpLabel, "[ff0000]" + RankResult + "試験[000000]受験可能" + "\n*ストア:キャラクターメニューで確認することができます。");
                else
                    UIHelper.SetLabelText(this.UIGroup.RankUpLabel, "[ff0000]" + RankResult + "시험 [000000]응시 가능" + "\n*상점: 캐릭터탭에서 확인할 수 있습니다.");
            }
            else if (CurRank == 2 && CurLevel >= 10)
            {
                this.UIGroup.IsRankUpObj.SetActive(true);
                if (Singleton<GameManager>.Instance.JapanValue == true)
                    UIHelper.SetLabelText(this.UIGroup.RankUpLabel, "[ff0000]" + RankResult + "試験[000000]受験可能" + "\n*ストア:キャラクターメニューで確認することができます。");
                else
                    UIHelper.SetLabelText(this.UIGroup.RankUpLabel, "[ff0000]" + RankResult + "시험 [000000]응시 가능" + "\n*상점: 캐릭터탭에서 확인할 수 있습니다.");
            }
            else if (CurRank == 3 && CurLevel >= 15)
            {
                this.UIGroup.IsRankUpObj.SetActive(true);
                if (Singleton<GameManager>.Instance.JapanValue == true)
                    UIHelper.SetLabelText(this.UIGroup.RankUpLabel, "[ff0000]" + RankResult + "試験[000000]受験可能" + "\n*ストア:キャラクターメニューで確認することができます。");
                else
                    UIHelper.SetLabelText(this.UIGroup.RankUpLabel, "[ff0000]" + RankResult + "시험 [000000]응시 가능" + "\n*상점: 캐릭터탭에서 확인할 수 있습니다.");
            }
            else if (CurRank == 4 && CurLevel >= 20)
            {
                this.UIGroup.IsRankUpObj.SetActive(true);
                if (Singleton<GameManager>.Instance.JapanValue == true)
                    UIHelper.SetLabelText(this.UIGroup.RankUpLabel, "[ff0000]" + RankResult + "試験[000000]受験可能" + "\n*ストア:キャラクターメニューで確認することができます。");
                else
                    UIHelper.SetLabelText(this.UIGroup.RankUpLabel, "[ff0000]" + RankResult + "시험 [000000]응시 가능" + "\n*상점: 캐릭터탭에서 확인할 수 있습니다.");
            }
            else
            {
                // This branch covers ranks above 4 and any rank still below its level threshold.
                this.UIGroup.IsRankUpObj.SetActive(true);
                if (Singleton<GameManager>.Instance.JapanValue == true)
                    UIHelper.SetLabelText(this.UIGroup.RankUpLabel, "[000000]キャラクターがレベルアップしました。");
                else
                    UIHelper.SetLabelText(this.UIGroup.RankUpLabel, "[000000]캐릭터가 레벨업 하였습니다.");
            }
        }
        else
        {
            this.UIGroup.IsRankUpObj.SetActive(true);
            if (Singleton<GameManager>.Instance.JapanValue == true)
                UIHelper.SetLabelText(this.UIGroup.RankUpLabel, "[000000]キャラクターがレベルアップしました。");
            else
                UIHelper.SetLabelText(this.UIGroup.RankUpLabel, "[000000]캐릭터가 레벨업 하였습니다.");
        }

        // Icon, cost row and message are hidden so only the level-up layout is visible.
        this.UIGroup.CharSpr.gameObject.SetActive(false);
        this.UIGroup.CostObj.SetActive(false);
        this.UIGroup.MsgLabel.gameObject.SetActive(false);
        // A non-zero reward is shown formatted, for example 2500 as "2,500"; zero hides the reward
        // row entirely.
        if (Reward != 0)
        {
            string Result = string.Format("{0:n0}", Reward);
            this.UIGroup.LevelUpRewardGroup.SetActive(true);
            UIHelper.SetLabelText(this.UIGroup.LevelUpRewardLabel, Result);
        }
        else
        {
            this.UIGroup.LevelUpRewardGroup.SetActive(false);
        }
        

        // The default argument false makes OK visible, which leads to LevelUpEnd and then
        // OnLevelOkEvent.
        RewardBtnShow();
        Singleton<GameManager>.Instance.GameSoundManager.EffSoundPlay("result_level_up", 0.9f);

        // This must be set before SubMsgBoxShow, because CallBack checks it to decide whether to
        // animate LvUpEffect.
        this.CurMsgType = SharedData.SUB_MSG_TYPE.LEVEL_UP_MSG;
    }
    //-------------------------------------------------------------
    private void RankUpData()
    {
        // The rank-up layout reuses the level-up group but hides the level-up effect and shows a
        // fixed congratulation text.
        this.UIGroup.SubTitle.gameObject.SetActive(true);
        UIHelper.SetLabelText(this.UIGroup.SubTitle, Singleton<GameManager>.Instance.JapanValue == true ? "昇級試験" : "승진시험");

        this.UIGroup.LevelUpGroup.SetActive(true);
        this.UIGroup.IsRankUpObj.SetActive(true);
        this.UIGroup.LvUpEffect.gameObject.SetActive(false);
        UIHelper.SetLabelText(this.UIGroup.RankUpLabel, Singleton<GameManager>.Instance.JapanValue == true ? "[000000]ご昇進おめでとうございます。" : "[000000]승진을 축하 합니다.");



        this.UIGroup.CharSpr.gameObject.SetActive(false);
        this.UIGroup.CostObj.SetActive(false);
        this.UIGroup.MsgLabel.gameObject.SetActive(false);
        // OK is visible, and it routes this kind to RankUpEnd.
        RewardBtnShow();
        Singleton<GameManager>.Instance.GameSoundManager.EffSoundPlay("result_level_up", 0.9f);

        this.CurMsgType = SharedData.SUB_MSG_TYPE.RANK_UP_MSG;
    }
    //-------------------------------------------------------------
    private void PackaUpSubMsgData(int Slot)
    {
        // Subtitle and icon are set before the lookups, so an early return below leaves them
        // showing, with CurMsgType still NONE_MSG.
        this.UIGroup.SubTitle.gameObject.SetActive(true);
        UIHelper.SetLabelText(this.UIGroup.SubTitle, Singleton<GameManager>.Instance.JapanValue == true ? "テーマ レベルアップ" : "태마 레벨업");
        SetItemICon("Up", Singleton<GameManager>.Instance.JapanValue == true ? "テーマ レベルアップ" : "태마 레벨업", new Vector2(1f, 1f));

        // Slot is 1-based: slot 1 reads element 0 of both PackageList and LevelCostList.
        ClientPackageInfo CheckInfo = Singleton<GameManager>.Instance.PlayerPackageList.PackageList[Slot-1];
        if (CheckInfo == null)
            return;

        // 테마 데이타 얻기..
        ClientThemaData CheckThema = Singleton<GameManager>.Instance.PlayerData.UserThemaList.Find(delegate(ClientThemaData Temp)
        {
            // The theme record is matched by the package ID stored in the chosen slot.
            return Temp.PackageID == CheckInfo.PackageID;
        });

        if (CheckThema == null)
            return;
        
        // The level-up cost comes from the theme's current level entry and is picked by the slot's
        // position in LevelCostList.
        ThemaLvDataDesc CheckLvDesc = Singleton<GameManager>.Instance.ThemaLvManager.GetThemaLvDataDesc(CheckThema.Level);
        if(CheckLvDesc == null)
            return;

        this.UIGroup.CostObj.SetActive(true);
        
        string Result = string.Format("{0:n0}", CheckLvDesc.LevelCostList[Slot - 1]);
        UIHelper.SetLabelText(this.UIGroup.CostValue, Result);

        // The slot is saved for PackageUpEvent, which passes it to OnUpPackagePerEventHandler.
        this.SaveParam0 = Slot;
        // The Korean prompt is the default and is replaced only in Japanese mode; the shortfall
        // line below is appended to whichever prompt was chosen.
        string LvUpMsg = "[000000]선택지에 정보가 표시 됩니다." + "\n" + "레벨업 하시겠습니까?";
        if(Singleton<GameManager>.Instance.JapanValue == true)
            LvUpMsg = "[000000]選択肢に情報が表示されます。" + "\n" + "レベルアップしますか?";

        UIHelper.SetLabelText(this.UIGroup.MsgLabel, LvUpMsg);
        BuyTypeBtnGroupShow(true);
        this.UIGroup.MsgLabel.gameObject.SetActive(true);
        RewardBtnShow(false);
        this.UIGroup.OkBtn.isEnabled = true;

        // 코스트 정보 확인
        if (CheckLvDesc.LevelCostList[Slot - 1] > Singleton<GameManager>.Instance.GameMoney)
        {
            // The shortfall is the cost minus current gold. For example, a cost of 1500 with 1000
            // gold shows "500" in red and disables OK, so the upgrade cannot be confirmed.
            int NowTotal_Value = CheckLvDesc.LevelCostList[Slot - 1] - (int)Singleton<GameManager>.Instance.GameMoney;

            if (Singleton<GameManager>.Instance.JapanValue == true)
                UIHelper.SetLabelText(this.UIGroup.MsgLabel, LvUpMsg + "\n" + "ゴールド " + "[ff0000]" + string.Format("{0:n0}", NowTotal_Value) + " [000000]が足りません");
            else
                UIHelper.SetLabelText(this.UIGroup.MsgLabel, LvUpMsg + "\n" + "골드 " + "[ff0000]" + string.Format("{0:n0}", NowTotal_Value) + " [000000]부족합니다.");

            this.UIGroup.OkBtn.isEnabled = false;
        }


        // The kind is recorded whether or not OK was disabled, so an affordable and an
        // unaffordable upgrade both use PackageUpEvent.
        this.CurMsgType = SharedData.SUB_MSG_TYPE.PACKAGE_UP_SELECT_MSG;
    }
    //-------------------------------------------------------------
    private void PackaInfoSubMsgData(int Slot)
    {
        // Slot is 1-based, as in PackaUpSubMsgData, and a null slot entry leaves the box unfilled
        // with CurMsgType NONE_MSG.
        ClientPackageInfo CheckInfo = Singleton<GameManager>.Instance.PlayerPackageList.PackageList[Slot-1];
        if (CheckInfo == null)
        {
            return;
        }

        // The slot is saved before the cost and table checks, for SendPackage to pass to
        // OnPackageEventHandler.
        this.SaveParam0 = Slot;

        // A cost of 0 hides the cost row; any other cost is shown formatted.
        if (CheckInfo.Cost == 0)
        {
            this.UIGroup.CostObj.SetActive(false);
        }
        else
        {
            this.UIGroup.CostObj.SetActive(true);
            string Result = string.Format("{0:n0}", CheckInfo.Cost);
            UIHelper.SetLabelText(this.UIGroup.CostValue, Result);
        }

        PackageDataDesc CheckDesc = Singleton<GameManager>.Instance.PackageTableManager.GetPackageDataDesc((int)CheckInfo.PackageID);
        if (CheckDesc == null)
            return;

        // The package flag switches SetItemICon to PackageAtls with a 0.8 scale and no tilt.
        SetItemICon(CheckDesc.IConName, CheckDesc.Name, new Vector2(1f, 1f), true);

        BuyTypeBtnGroupShow(true);

        UIHelper.SetLabelText(this.UIGroup.MsgLabel, "[000000]" + CheckDesc.Name + (Singleton<GameManager>.Instance.JapanValue==true ? " テーマを" + "\n" + "選択しますか?" : " 테마를" + "\n" + "선택하시겠습니까?"));
        this.UIGroup.MsgLabel.gameObject.SetActive(true);
        // The default argument false keeps OK visible, and OK leads to SendPackage.
        RewardBtnShow();
        this.UIGroup.OkBtn.isEnabled = true;
        this.CurMsgType = SharedData.SUB_MSG_TYPE.PACKAGE_SELECT_MSG;
    }
    //-------------------------------------------------------------
    private void UpdateData(string LocalID)
    {
        this.UIGroup.CostObj.SetActive(false);
        this.UIGroup.MsgLabel.gameObject.SetActive(true);
        SetItemICon(string.Empty, Singleton<GameManager>.Instance.JapanValue == true ? "通知" : "알림", new Vector2(1f, 1f));
        UIHelper.SetLabelText(this.UIGroup.MsgLabel, "[000000]" + LocalID);
        RewardBtnShow(false);

        this.CurMsgType = SharedData.SUB_MSG_TYPE.UPDATE_MSG;
    }
    //-------------------------------------------------------------
    private void TwoBtnAppQuit(string LocalID)
    {
        // Unlike AppQuit, this variant uses the buy group, so Cancel is offered next to OK. OK on
        // either variant calls Application.Quit.
        BuyTypeBtnGroupShow(true);
        RewardBtnShow(false);
        this.UIGroup.OkBtn.isEnabled = true;


        this.UIGroup.MsgLabel.gameObject.SetActive(true);
        this.UIGroup.CostObj.SetActive(false);
        SetItemICon("theme_company02_3", Singleton<GameManager>.Instance.JapanValue == true ? "通知" : "알림", new Vector2(1f, 1f));
        UIHelper.SetLabelText(this.UIGroup.MsgLabel, "[000000]" + LocalID);

        this.CurMsgType = SharedData.SUB_MSG_TYPE.TWOBTN_APP_QUIT;
    }
    //-------------------------------------------------------------
    private void AppQuit(string LocalID)
    {
        this.UIGroup.CostObj.SetActive(false);
        this.UIGroup.MsgLabel.gameObject.SetActive(true);
        SetItemICon(string.Empty, Singleton<GameManager>.Instance.JapanValue == true ? "通知" : "알림", new Vector2(1f, 1f));
        UIHelper.SetLabelText(this.UIGroup.MsgLabel, "[000000]" + LocalID);
        RewardBtnShow(false);

        this.CurMsgType = SharedData.SUB_MSG_TYPE.APP_QUIT;
    }
    //-------------------------------------------------------------
    private void AutoLogin_Msg(string LocalID)
    {
        // Same layout as TwoBtnAppQuit, but OK raises AutoLoginEventHandler instead of quitting.
        BuyTypeBtnGroupShow(true);
        RewardBtnShow(false);
        this.UIGroup.OkBtn.isEnabled = true;

        this.UIGroup.MsgLabel.gameObject.SetActive(true);
        this.UIGroup.CostObj.SetActive(false);
        SetItemICon("theme_company02_3", Singleton<GameManager>.Instance.JapanValue == true ? "通知" : "알림", new Vector2(1f, 1f));
        UIHelper.SetLabelText(this.UIGroup.MsgLabel, "[000000]" + LocalID);

        this.CurMsgType = SharedData.SUB_MSG_TYPE.AUTO_LOGIN_MSG;
    }
    //-------------------------------------------------------------
    private void ReloadMsgData(string LocalID)
    {
        // The kind is recorded first; OK then raises OnReloadTableEvent.
        this.CurMsgType = SharedData.SUB_MSG_TYPE.TABLE_RELOAD;

        this.UIGroup.CostObj.SetActive(false);
        this.UIGroup.MsgLabel.gameObject.SetActive(true);
        SetItemICon(string.Empty, Singleton<GameManager>.Instance.JapanValue == true ? "通知" : "알림", new Vector2(1f, 1f));
        UIHelper.SetLabelText(this.UIGroup.MsgLabel, "[000000]" + LocalID);
        RewardBtnShow(false);
    }
    //-------------------------------------------------------------
    private void ErrorMsgDataValue(string LocalID, int Cost)
    {
        // The cost row is hidden and then shown again below, so this notice always ends with the
        // caller's number, formatted with n0, under the text. CurMsgType stays NONE_MSG.
        this.UIGroup.CostObj.SetActive(false);
        this.UIGroup.MsgLabel.gameObject.SetActive(true);
        SetItemICon(string.Empty, Singleton<GameManager>.Instance.JapanValue == true ? "通知" : "알림", new Vector2(1f, 1f));
        UIHelper.SetLabelText(this.UIGroup.MsgLabel, "[000000]" + LocalID);
        RewardBtnShow(false);

        this.UIGroup.CostObj.SetActive(true);
        string Result = string.Format("{0:n0}", Cost);
        UIHelper.SetLabelText(this.UIGroup.CostValue, Result);
    }
    //-------------------------------------------------------------
    private void ErrorMsgData(string LocalID)
    {
        // No kind is recorded, so CurMsgType stays NONE_MSG from the reset and OK only raises
        // OnOkEventHandler.
        this.UIGroup.CostObj.SetActive(false);
        this.UIGroup.MsgLabel.gameObject.SetActive(true);
        SetItemICon(string.Empty, Singleton<GameManager>.Instance.JapanValue == true ? "通知" : "알림", new Vector2(1f, 1f));
        
        UIHelper.SetLabelText(this.UIGroup.MsgLabel, "[000000]" + LocalID);
        RewardBtnShow(false);
    }
    //-------------------------------------------------------------
    private void PassMsgData(int Cost)
    {
        // The pass cost is both displayed and saved, and SendUserPass later passes it to
        // OnUserPassEventHandler.
        this.CurMsgType = SharedData.SUB_MSG_TYPE.PASS_RECONFIRM_MSG;
        this.SaveParam0 = Cost;
        this.UIGroup.MsgLabel.gameObject.SetActive(true);
        this.UIGroup.CostObj.SetActive(true);

        string Result = string.Format("{0:n0}",Cost);
        UIHelper.SetLabelText(this.UIGroup.CostValue, Result);
        SetItemICon("pass_icon", Singleton<GameManager>.Instance.JapanValue == true ? "パス券" : "패스권", new Vector2(1f, 1f));
        UIHelper.SetLabelText(this.UIGroup.MsgLabel, Singleton<GameManager>.Instance.JapanValue == true ? "[000000]フリーパス を購入しますか?" : "[000000]패스권을 구매하시겠습니까?");
        BuyTypeBtnGroupShow(true);
        RewardBtnShow(false);
        this.UIGroup.OkBtn.isEnabled = true;
    }    
    //-------------------------------------------------------------
    private void DieReconfirmData(int DieID, int EventID,string LocalID, int Cost, int Exp)
    {
        // The die ID and event ID are saved so that OK can pass them to SendRealDie.
        this.CurMsgType = SharedData.SUB_MSG_TYPE.DIE_RECONFIRM_MSG;
        this.SaveTypeID = DieID;
        this.SaveParam0 = EventID;


        // Subtitle, message, cost row and icon are hidden because the death layout carries its own
        // text.
        this.UIGroup.SubTitle.gameObject.SetActive(false);
        this.UIGroup.MsgLabel.gameObject.SetActive(false);
        this.UIGroup.CostObj.SetActive(false);

        string Result = string.Format("{0:n0}", Cost);

        this.UIGroup.CharSpr.gameObject.SetActive(false);
        this.UIGroup.DeadGroup.SetActive(true);

        UIHelper.SetLabelText(this.UIGroup.DeadRewardCostLabel, Result);

        // Experience is formatted the same way as the cost; for example, 1200 shows as "1,200".
        string Result2 = string.Format("{0:n0}", Exp);
        UIHelper.SetLabelText(this.UIGroup.DeadExpLabel, Result2);



        BuyTypeBtnGroupShow(true);
        RewardBtnShow(false);
        this.UIGroup.OkBtn.isEnabled = true;
    }
    //-------------------------------------------------------------
    private void ItemBuyReconfirmData(int itemid,string LocalID)
    {
        // This purchase-complete notice does not set CurMsgType. The kind stays NONE_MSG and OK
        // only raises OnOkEventHandler.
        ItemDataTableDesc CheckItem = Singleton<GameManager>.Instance.ItemDataManager.GetItemDataDesc(itemid);
        if (CheckItem == null)
            return;

        this.UIGroup.CostObj.SetActive(false);
        SetItemICon(CheckItem.IConName, CheckItem.Name, new Vector2(1f, 1f));
        this.UIGroup.MsgLabel.gameObject.SetActive(true);

        UIHelper.SetLabelText(this.UIGroup.MsgLabel, "[000000]" + CheckItem.Name + (Singleton<GameManager>.Instance.JapanValue == true ? "アイテムを" + "\n" + "購入しました。" : "아이템을 " + "\n" + "구매하였습니다."));
        RewardBtnShow(false);
        this.UIGroup.OkBtn.isEnabled = true;
    }
    //-------------------------------------------------------------
    private void SetItemICon(string SprName,string Name, Vector2 Scale, bool package = false, int ItemID = -1)
    {
        // A null or empty sprite name ends as an empty string, which selects icon_lock below. A
        // ".png" suffix is stripped, so "icon_a.png" becomes "icon_a".
        string Value = string.Empty;
        if (SprName != null)
        {
            Value = SprName.Equals(string.Empty) == true ? string.Empty : SprName.Replace(".png", string.Empty);
        }
        // The sprite is disabled while the atlas, name and size change, and re-enabled near the
        // end of the method.
        this.UIGroup.CharSpr.enabled = false;

        // 0.5 is only the starting scale; the steps below replace it.
        this.UIGroup.CharSpr.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);

        if (package == true)
        {
            this.UIGroup.CharSpr.atlas = this.UIGroup.PackageAtls;
        }
        else
        {
            this.UIGroup.CharSpr.atlas = this.UIGroup.IConAtls;
        }

        // The item row is fetched for any ItemID, but it is read only when a real ID (not -1) was
        // passed.
        ItemDataTableDesc Info = Singleton<GameManager>.Instance.ItemDataManager.GetItemDataDesc(ItemID);
        if (ItemID != -1)
        {
            // OBJ items use the category atlas named by TypeAttr, matched by exact string. An
            // attribute not listed keeps the atlas chosen above.
            if (Info.Type.Equals(SharedData.ITEM_TYPE.OBJ) == true)
            {
                if (Info.TypeAttr.Equals("BUS") == true)
                {
                    this.UIGroup.CharSpr.atlas = this.UIGroup.BusAtlas;
                } 
                else if (Info.TypeAttr.Equals("SUB") == true)
                {
                    this.UIGroup.CharSpr.atlas = this.UIGroup.SubAtlas;
                }
                else if (Info.TypeAttr.Equals("CAR") == true)
                {
                    this.UIGroup.CharSpr.atlas = this.UIGroup.CarAtlas;
                }
                else if (Info.TypeAttr.Equals("WORK") == true|| Info.TypeAttr.Equals("SLEEP") == true || Info.TypeAttr.Equals("HOOKY") == true)
                {
                    this.UIGroup.CharSpr.atlas = this.UIGroup.WorkAtlas;
                }
                else if (Info.TypeAttr.Equals("SHOOL") == true)
                {
                    this.UIGroup.CharSpr.atlas = this.UIGroup.SchoolAtlas;
                }
                else if (Info.TypeAttr.Equals("FITNESS") == true)
                {
                    this.UIGroup.CharSpr.atlas = this.UIGroup.FitnessAtlas;
                }
                else if (Info.TypeAttr.Equals("CGV") == true)
                {
                    this.UIGroup.CharSpr.atlas = this.UIGroup.MovieAtlas;
                }
            }
            else if (Info.Type.Equals(SharedData.ITEM_TYPE.IMOTI) == true) 
            {
                this.UIGroup.CharSpr.atlas = this.UIGroup.EmotiAtlas;
            }
        }

        // An empty name shows icon_lock. A real name also resets the scale to one before the size
        // step.
        if (Value.Equals(string.Empty) == true)
        {
            this.UIGroup.CharSpr.spriteName = "icon_lock";
        }
        else
        {
            this.UIGroup.CharSpr.spriteName = Value;
            this.UIGroup.CharSpr.transform.localScale = Vector3.one;
        }

        // If the chosen atlas lacks the sprite, the default atlas and icon_lock are used, so the
        // size step below always has a sprite to measure.
        if (this.UIGroup.CharSpr.GetAtlasSprite() == null)
        {
            this.UIGroup.CharSpr.atlas = this.UIGroup.IConAtls;
            this.UIGroup.CharSpr.spriteName = "icon_lock";
        }

        // UISprite derives from UIWidget in NGUI, so this lookup returns CharSpr itself.
        UIWidget Widget = this.UIGroup.CharSpr.GetComponent<UIWidget>();
        if (Widget != null)
        {
            // The widget is sized to the sprite's native pixel size before any scaling.
            Widget.width = this.UIGroup.CharSpr.GetAtlasSprite().width;
            Widget.height = this.UIGroup.CharSpr.GetAtlasSprite().height;
            
            // Package icons scale to 0.8 and stay upright; other icons scale to 1.5 with a
            // five-degree tilt.
            this.UIGroup.CharSpr.transform.localScale = package == true ? new Vector3(0.8f, 0.8f, 0.8f) : new Vector3(1.5f, 1.5f, 1.5f);

            this.UIGroup.CharSpr.transform.localEulerAngles = package == true ? Vector3.zero : new Vector3(0, 0, 5);

            // Any Scale other than (1,1) replaces the default scale; for example, (1.7,1.7) gives
            // a uniform 1.7 with z kept at 1.
            if(Scale != Vector2.one)
            {
                Vector3 Resize = new Vector3(Scale.x,Scale.y,1f);
                this.UIGroup.CharSpr.transform.localScale = Resize;
            }

            // When an item ID is given, the item's TargetLinkID sets a uniform scale and overrides
            // both the default and the Scale argument.
            if (ItemID != -1)
            {
                this.UIGroup.CharSpr.transform.localScale = new Vector3(Info.TargetLinkID, Info.TargetLinkID, Info.TargetLinkID);
            }
        }


        this.UIGroup.CharSpr.enabled = true;
        
        // The angles are zeroed here, after the tilt step above, so the icon ends unrotated.
        this.UIGroup.CharSpr.gameObject.transform.localEulerAngles = Vector3.zero;
        // The subtitle receives the name on every call, including calls that pass an empty sprite
        // name.
        UIHelper.SetLabelText(this.UIGroup.SubTitle, Name);

        // The icon is reactivated if a level-up, death or revival layout deactivated it earlier.
        if (this.UIGroup.CharSpr.gameObject.activeSelf == false)
        {
            this.UIGroup.CharSpr.gameObject.SetActive(true);
        }

    }
    //-------------------------------------------------------------
    public void ItemBuySubMsgBoxData(int ItemID, bool AdsValue = false)
    {
        // On a missing item the method returns before any widget change; CurMsgType stays
        // NONE_MSG.
        ItemDataTableDesc CheckItem = Singleton<GameManager>.Instance.ItemDataManager.GetItemDataDesc(ItemID);
        if (CheckItem == null)
            return;

        BuyTypeBtnGroupShow(true);

        // The kind and item ID are saved once the item row exists, for SendItemBuy.
        this.CurMsgType = SharedData.SUB_MSG_TYPE.ITEM_BUY_MSG;
        this.SaveTypeID = ItemID;

        int IConID = -1;

        // Only OBJ and IMOTI items pass their ID, so only they get a category atlas and a
        // table-driven scale.
        if (CheckItem.Type.Equals(SharedData.ITEM_TYPE.OBJ) == true || CheckItem.Type.Equals(SharedData.ITEM_TYPE.IMOTI) == true)
        {
            IConID = ItemID;
        }

        SetItemICon(CheckItem.IConName, CheckItem.Name, new Vector2(1f, 1f), false, IConID);
        this.UIGroup.CostObj.SetActive(true);
        this.UIGroup.CostValue.gameObject.SetActive(true);
        string Result = string.Format("{0:n0}", CheckItem.Cost);
        UIHelper.SetLabelText(this.UIGroup.CostValue, Result);
        this.UIGroup.MsgLabel.gameObject.SetActive(true);

        // The level gate replaces the description with a red minimum-level line, hides the reward
        // button and disables OK. For example, an item at level 10 for a level 7 player cannot be
        // bought.
        if(CheckItem.Level > Singleton<GameManager>.Instance.PlayerData.Level)
        {
            if(Singleton<GameManager>.Instance.JapanValue == false)
                UIHelper.SetLabelText(this.UIGroup.MsgLabel, "[000000]" + CheckItem.Descript + "\n" + "[ff0000]캐릭터 Lv " + CheckItem.Level + "이상부터");
            else
                UIHelper.SetLabelText(this.UIGroup.MsgLabel, "[000000]" + CheckItem.Descript + "\n" + "[ff0000]キャラクター Lv " + CheckItem.Level + "以上から");

            this.UIGroup.RewardBtn.gameObject.SetActive(false);
            this.UIGroup.OkBtn.isEnabled = false;
        }
        else
        { 
            string Temp_1 = "[000000]" + CheckItem.Descript;
            UIHelper.SetLabelText(this.UIGroup.MsgLabel, Temp_1);


            // AdsValue true swaps OK for the reward button.
            RewardBtnShow(AdsValue);
            this.UIGroup.OkBtn.isEnabled = true;

            // Stress items need stress above 0, and HP items need HP below 100; otherwise OK is
            // disabled.
            if (CheckItem.TypeAttr.Equals("STRESS") == true && Singleton<GameManager>.Instance.PlayerData.StressValue <= 0)
            {
                this.UIGroup.OkBtn.isEnabled = false;
            }

            if(CheckItem.TypeAttr.Equals("HP") == true && Singleton<GameManager>.Instance.PlayerData.HP_Value >= 100)
            {
                this.UIGroup.OkBtn.isEnabled = false;
            }

            // The shortfall example matches PackaUpSubMsgData: a cost of 3000 with 1200 gold shows
            // "1,800" in red and disables OK. In-app items skip this check.
            if (CheckItem.Cost > Singleton<GameManager>.Instance.GameMoney && CheckItem.Type.Equals(SharedData.ITEM_TYPE.INAPP) == false)
            {
                int NowMoney_Value = CheckItem.Cost - (int)Singleton<GameManager>.Instance.GameMoney;

                if(Singleton<GameManager>.Instance.JapanValue == false)
                    UIHelper.SetLabelText(this.UIGroup.MsgLabel, Temp_1 + "\n" + "골드 " + "[ff0000]" + string.Format("{0:n0}", NowMoney_Value) + " [000000]부족합니다.");
                else
                    UIHelper.SetLabelText(this.UIGroup.MsgLabel, Temp_1 + "\n" + "ゴールド " + "[ff0000]" + string.Format("{0:n0}", NowMoney_Value) + " [000000]が足りません.");

                this.UIGroup.OkBtn.isEnabled = false;
            }

            // In-app items hide the cost row, show the gold amount and the raw price without
            // separators, force OK on, and return, so the rank and ownership checks below never
            // apply to them.
            if (CheckItem.Type.Equals(SharedData.ITEM_TYPE.INAPP) == true)
            {
                this.UIGroup.CostObj.SetActive(false);
                string Temp_2 = "[000000]골드 " + CheckItem.Value.ToString() + " 을" + "\n" + CheckItem.Cost + "원에";
                if(Singleton<GameManager>.Instance.JapanValue == false)
                    UIHelper.SetLabelText(this.UIGroup.MsgLabel, Temp_2 + " 구매하시겠습니까?");
                else
                    UIHelper.SetLabelText(this.UIGroup.MsgLabel, "[000000]ゴールド " + CheckItem.Value.ToString() + " を" + "\n" + CheckItem.Cost + "ウォンで購入しますか?");

                this.UIGroup.OkBtn.isEnabled = true;
                return;
            }
            

            // A RANK item requires the player's rank to equal the item's Value. The name shown is
            // picked from Value minus 1; for example, Value 3 selects case 2, and Value 1 gives 0,
            // which falls to the default.
            if (CheckItem.TypeAttr.Equals("RANK") == true && CheckItem.Value != Singleton<GameManager>.Instance.PlayerData.Rank)
            {
                string RankResult = string.Empty;
                int _value = (int)CheckItem.Value - 1;
                switch (_value)
                {
                    case 1:
                        {
                            RankResult = Singleton<GameManager>.Instance.JapanValue == true ? "社寺" : "사원";
                            break;
                        }
                    case 2:
                        {
                            RankResult = Singleton<GameManager>.Instance.JapanValue == true ? "主任" : "주임";
                            break;
                        }
                    case 3:
                        {
                            RankResult = Singleton<GameManager>.Instance.JapanValue == true ? "係長" : "대리";
                            break;
                        }
                    case 4:
                        {
                            RankResult = Singleton<GameManager>.Instance.JapanValue == true ? "課長" : "과장";
                            break;
                        }
                    default:
                        {
                            RankResult = Singleton<GameManager>.Instance.JapanValue == true ? "MASTER" : "만능";
                            break;
                        }
                }

                UIHelper.SetLabelText(this.UIGroup.MsgLabel, "[000000]" + CheckItem.Descript + "\n" + "[ff0000]" + RankResult + (Singleton<GameManager>.Instance.JapanValue == true ? "[000000]必要です。" : "[000000] 직급이 필요합니다."));
                this.UIGroup.RewardBtn.gameObject.SetActive(false);
                this.UIGroup.OkBtn.isEnabled = false;
            }
        }

        // With no item ID there is nothing owned to look up, so the purchase layout stays as
        // built.
        if (ItemID == -1)
            return;

        // Ownership is matched on ItemData, and the active-item list is checked separately to
        // decide between placing and removing.
        ClientItemData Data = Singleton<GameManager>.Instance.PlayerData.UserItemList.Find(delegate(ClientItemData data) 
        {
            return (data.ItemData) == ItemID;
        });

        ClientActiveItemData ActiveData = Singleton<GameManager>.Instance.PlayerData.UserActiveItemList.Find(delegate(ClientActiveItemData Test)
        { 
            return Test.ItemID.Equals(ItemID); 
        });

        // An item the player does not own keeps the purchase layout set up above.
        if (Data == null)
            return;


        // An owned OBJ item becomes a place or remove prompt without a cost: active items offer
        // removal and inactive ones offer placement. OK is forced on, replacing any earlier
        // disable.
        if (CheckItem.Type.Equals(SharedData.ITEM_TYPE.OBJ) == true)
        {
            this.UIGroup.CostObj.SetActive(false);
            
            if (ActiveData != null)
            {
                UIHelper.SetLabelText(this.UIGroup.MsgLabel, "[000000]" + CheckItem.Descript + (Singleton<GameManager>.Instance.JapanValue == true ? "アイテムを" + "\n" + " 解除しますか?" : " 아이템을" + "\n" + " 해지 하시겠습니까?"));
            }
            else
            {
                UIHelper.SetLabelText(this.UIGroup.MsgLabel, "[000000]" + CheckItem.Descript + (Singleton<GameManager>.Instance.JapanValue == true ? "アイテムを" + "\n" + " 配置しますか?" : " 아이템을" + "\n" + " 배치 하시겠습니까?"));
            }

            this.UIGroup.OkBtn.isEnabled = true;
        }
        else if (CheckItem.Type.Equals(SharedData.ITEM_TYPE.IMOTI) == true)
        {
            this.UIGroup.CostObj.SetActive(false);
            // An owned IMOTI item offers removal only when it is the current character effect.
            // AddCharEffectValue -1, or any other ID, offers placement.
            if (Singleton<GameManager>.Instance.PlayerData.AddCharEffectValue == -1 || Singleton<GameManager>.Instance.PlayerData.AddCharEffectValue != ItemID)
            {
                UIHelper.SetLabelText(this.UIGroup.MsgLabel, "[000000]" + CheckItem.Descript + (Singleton<GameManager>.Instance.JapanValue == true ? "アイテムを" + "\n" + " 配置しますか?" : " 아이템을" + "\n" + " 배치 하시겠습니까?"));
            }
            else
            {
                UIHelper.SetLabelText(this.UIGroup.MsgLabel, "[000000]" + CheckItem.Descript + (Singleton<GameManager>.Instance.JapanValue == true ? "アイテムを" + "\n" + " 解除しますか?" : " 아이템을" + "\n" + " 해지 하시겠습니까?"));
            }

            this.UIGroup.OkBtn.isEnabled = true;
        }
    }
    //-------------------------------------------------------------
    public void SubMsgBoxShow(bool show = false)
    {
        // The scale starts at zero both ways, so a shown box grows in from nothing and a hidden
        // one is shrunk before deactivation.
        this.gameObject.transform.localScale = Vector3.zero;
        if (show == true)
        {
            // Any earlier tween is removed before a new one is added, so two scale tweens do not
            // fight over the transform.
            TweenScale ResetTweenScale = this.gameObject.GetComponent<TweenScale>();
            if (ResetTweenScale != null)
                UnityEngine.Object.Destroy(ResetTweenScale);

            ResetTweenScale = this.gameObject.AddComponent<TweenScale>();

            ResetTweenScale.from = Vector3.zero;
            // The first tween overshoots to 1.1 in 0.2 seconds, and CallBack then settles it.
            ResetTweenScale.to = new Vector3(1.1f, 1.1f, 1.1f);
            ResetTweenScale.duration = 0.2f;
            // With ignoreTimeScale false the tween runs on scaled game time, so a zero
            // Time.timeScale holds it in place.
            ResetTweenScale.ignoreTimeScale = false;

            ResetTweenScale.onFinished.Add(new EventDelegate(CallBack));

        }
        else
        {
            // Hiding clears the saved IDs but leaves CurMsgType set until the next
            // SetSubMsgTypeData.
            SaveTypeID = -1;
            SaveParam0 = -1;

            TweenScale ResetTweenScale = this.gameObject.GetComponent<TweenScale>();
            if (ResetTweenScale != null)
                UnityEngine.Object.Destroy(ResetTweenScale);
        }

        // Activation comes last, after the tween is attached or removed.
        this.gameObject.SetActive(show);
    }
    //-------------------------------------------------------------
    private void CallBack()
    {
        // The overshoot tween is replaced by one that settles from the current scale, about 1.1,
        // back to 1 in 0.1 seconds.
        TweenScale ResetTweenScale = this.gameObject.GetComponent<TweenScale>();
        if (ResetTweenScale != null)
            UnityEngine.Object.Destroy(ResetTweenScale);

        ResetTweenScale = this.gameObject.AddComponent<TweenScale>();

        ResetTweenScale.from = this.gameObject.transform.localScale;
        ResetTweenScale.to = Vector3.one;
        ResetTweenScale.duration = 0.1f;
        ResetTweenScale.ignoreTimeScale = false;

        // For level-up messages the effect sprite is also grown from zero to 0.8 in 0.2 seconds.
        // This relies on CurMsgType having been set before the box was shown.
        if (this.CurMsgType == SharedData.SUB_MSG_TYPE.LEVEL_UP_MSG)
        {
            ResetTweenScale = this.UIGroup.LvUpEffect.gameObject.GetComponent<TweenScale>();
            if (ResetTweenScale != null)
                UnityEngine.Object.Destroy(ResetTweenScale);

            this.UIGroup.LvUpEffect.gameObject.transform.localScale = Vector3.zero;
            ResetTweenScale = this.UIGroup.LvUpEffect.gameObject.AddComponent<TweenScale>();

            ResetTweenScale.from = this.UIGroup.LvUpEffect.gameObject.transform.localScale;
            ResetTweenScale.to = new Vector3(0.8f, 0.8f, 0.8f);
            ResetTweenScale.duration = 0.2f;
            ResetTweenScale.ignoreTimeScale = false;
        }
    }
    //-------------------------------------------------------------
    #region === 이벤트 함수들..
    //-------------------------------------------------------------
    public void OnCancelEvent(GameObject Obj)
    {
        // Cancel only raises the event; hiding the box is left to the subscriber.
        if (this.OnCancelEventHandler != null)
        {
            this.OnCancelEventHandler();
        }
    }
    //-------------------------------------------------------------
    public void OkBtnShow(bool Show = false)
    {
        // OkBtnShow is the inverse of RewardBtnShow, and it toggles the OK button's component
        // enabled flag rather than isEnabled.
        this.UIGroup.OkBtn.gameObject.SetActive(Show);
        this.UIGroup.RewardBtn.gameObject.SetActive(!Show);
        this.UIGroup.OkBtn.enabled = Show;
    }
    //-------------------------------------------------------------
    public void RewardBtnShow(bool Show = false)
    {
        // The default argument false shows OK and hides the reward button, the layout most
        // builders use.
        this.UIGroup.OkBtn.gameObject.SetActive(!Show);
        this.UIGroup.RewardBtn.gameObject.SetActive(Show);
        this.UIGroup.RewardBtn.enabled = Show;
    }
    //-------------------------------------------------------------
    public void LevelUpEnd()
    {
        // The icon hidden by the level-up layout is made visible again before the subscriber is
        // told.
        this.UIGroup.CharSpr.gameObject.SetActive(true);

        if (this.OnLevelOkEvent != null)
            this.OnLevelOkEvent();
    }
    //-------------------------------------------------------------
    public void RankUpEnd()
    {
        this.UIGroup.CharSpr.gameObject.SetActive(true);

        if (this.OnRankOkEvent != null)
            this.OnRankOkEvent();
    }
    //-------------------------------------------------------------
    public void RevivalEvent(int IsAds)
    {
        if (this.OnRevivalEventHandler != null)
            this.OnRevivalEventHandler(IsAds);
    }
    //-------------------------------------------------------------
    public void OnRewardBtnEvent(GameObject Obj)
    {
        // Only revival, day reward and one-day reward have a reward-button action. For any other
        // kind the press only raises OnOkEventHandler.
        switch(this.CurMsgType)
        {
            case SharedData.SUB_MSG_TYPE.REVIVAL_RECONFIRM_MSG:
                {
                    RevivalEvent(1);
                }
                break;
            case SharedData.SUB_MSG_TYPE.DAY_REWARD_EVENTMSG:
                {
                    DayRewardEvent();
                }
                break;
            case SharedData.SUB_MSG_TYPE.ONE_DAY_RECONFIRM_MSG:
                {
                    OneDayRewardEvent();
                }
                break;
        }


        // OnOkEventHandler is raised after every reward-button press, including the kinds handled
        // above.
        if (this.OnOkEventHandler != null)
        {
             this.OnOkEventHandler();
        }

    }
    //-------------------------------------------------------------
    private void SendPackage()
    {
        if(this.OnPackageEventHandler != null)
        {
            // This sends the package slot saved by PackaInfoSubMsgData.
            this.OnPackageEventHandler(this.SaveParam0);
        }
    }
    //-------------------------------------------------------------
    private void SendItemBuy()
    {
        // The item is looked up again from SaveTypeID, so a reset ID of -1, after the box was
        // hidden, finds whatever row the table returns for -1.
        ItemDataTableDesc CheckItem = Singleton<GameManager>.Instance.ItemDataManager.GetItemDataDesc(SaveTypeID);
        
        if (CheckItem == null)
            return;

        //. 초기
        byte Type = 3;
        
        // 아이템
        if (CheckItem.Type == SharedData.ITEM_TYPE.NORMAL)
            Type = 6;


        // The codes are 6 for NORMAL, 7 for INAPP, 8 for an owned OBJ and 9 for an owned IMOTI;
        // any other case, such as an unowned OBJ, keeps 3.
        if (CheckItem.Type == SharedData.ITEM_TYPE.INAPP)
            Type = 7;

        // Ownership uses the same ItemData match as ItemBuySubMsgBoxData, so an item shown there
        // as place or remove gets code 8 or 9 here.
        ClientItemData CheckData = Singleton<GameManager>.Instance.PlayerData.UserItemList.Find(delegate(ClientItemData data)
        {
            return (data.ItemData) == SaveTypeID;
        });

        //.. 오브젝트 아이템
        if (CheckItem.Type == SharedData.ITEM_TYPE.OBJ &&
            CheckData != null)
            Type = 8;

        // An unowned IMOTI item keeps code 3, the same as an unowned OBJ item.
        if (CheckItem.Type == SharedData.ITEM_TYPE.IMOTI &&
            CheckData != null)
            Type = 9;


        if (this.OnBuyItemEventHandler != null)
        {
            // The byte code widens to the delegate's int parameter, and the cost type is always 1
            // here.
            this.OnBuyItemEventHandler(Type, SaveTypeID,1);
        }
    }
    //-------------------------------------------------------------
    public void SendRealDie(int DieID = -1, int EventID = -1)
    {
        if(this.OnRestartEventHandler != null)
        {
            // The saved die ID and event ID go to the restart subscriber, if any.
            this.OnRestartEventHandler(DieID, EventID);
        }

        // The in-game state becomes RESULT_SUCC even when no subscriber is attached.
        Singleton<GameManager>.Instance.CurInGameState = SharedData.INGAME_STATE.RESULT_SUCC;
    }
    //-------------------------------------------------------------
    private void OneDayRewardEvent()
    {
        if (this.OneDayRewardEventHandler != null)
        {
            this.OneDayRewardEventHandler();
        }
    }
    //-------------------------------------------------------------
    private void SendUserPass()
    {
        if (this.OnUserPassEventHandler != null)
        {
            // The value sent is the pass cost saved by PassMsgData, not a slot.
            this.OnUserPassEventHandler(this.SaveParam0);
        }
    }
    //-------------------------------------------------------------
    private void UpdateOk()
    {
        if (this.OnGameUpdateEventHandler != null)
        {
            this.OnGameUpdateEventHandler();
        }
    }
    //-------------------------------------------------------------
    private void SendQuestReward(int QuestID)
    {
        if (this.OnQuestRewardEventHandler != null)
        {
            // The quest ID comes from SaveParam0, which QuestRewardData set.
            this.OnQuestRewardEventHandler(QuestID);
        }
    }
    //-------------------------------------------------------------
    private void ReconnectServer()
    {
        // Raised for NET_GROUP_START_MSG.
        if (this.OnReconnectEventHandler != null)
        {
            this.OnReconnectEventHandler();
        }
    }
    //-------------------------------------------------------------
    private void Reconnect()
    {
        // Raised for RECONNECT_MSG.
        if (this.OnNetReconnectEventHandler != null)
        {
            this.OnNetReconnectEventHandler();
        }
    }
    //-------------------------------------------------------------
    private void ReloadTableEvent()
    {
        // Raised for TABLE_RELOAD.
        if (this.OnReloadTableEvent != null)
        {
            this.OnReloadTableEvent();
        }
    }
    //-------------------------------------------------------------
    private void AutoLoginEvent()
    {
        // Raised for AUTO_LOGIN_MSG.
        if (this.AutoLoginEventHandler != null)
        {
            this.AutoLoginEventHandler();
        }
    }
    /// <summary>
    /// Reached from both the OK button and the reward button for DAY_REWARD_EVENTMSG.
    /// </summary>
    private void DayRewardEvent()
    {
        if (this.OnDayRewardEventHandler != null)
        {
            this.OnDayRewardEventHandler();
        }
    }
    //-------------------------------------------------------------
    private void PackageUpEvent()
    {
        // This sends the slot saved by PackaUpSubMsgData.
        if (this.OnUpPackagePerEventHandler != null)
        {
            this.OnUpPackagePerEventHandler(this.SaveParam0);
        }
    }
    //-------------------------------------------------------------
    private void GoogleLinkEvent()
    {
        // Opens a fixed external store page; OnOkEventHandler is still raised afterwards by
        // OnOkBtnEvent.
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.google.android.play.games&hl=ko");
    }
    //-------------------------------------------------------------
    public void OnOkBtnEvent(GameObject Obj)
    {
        // The action is chosen only from CurMsgType and the saved IDs, so both the buy group's OK
        // and the error group's OK arrive here.
        switch (CurMsgType)
        {
            case SharedData.SUB_MSG_TYPE.PACKAGE_SELECT_MSG:
                {
                    this.SendPackage();
                }
                break;
            case SharedData.SUB_MSG_TYPE.ITEM_BUY_MSG:
                {
                    this.SendItemBuy();
                }
                break;
            // Purchase-complete and error kinds have no action of their own; only OnOkEventHandler
            // follows.
            case SharedData.SUB_MSG_TYPE.ITEM_RECONFIRM_MSG:
                break;
            case SharedData.SUB_MSG_TYPE.ERROR_MSG:
                break;
            case SharedData.SUB_MSG_TYPE.DIE_RECONFIRM_MSG:
                {
                    this.SendRealDie(this.SaveTypeID, this.SaveParam0);
                }
                break;
            case SharedData.SUB_MSG_TYPE.PASS_RECONFIRM_MSG:
                {
                    this.SendUserPass();
                }
                break;

            case SharedData.SUB_MSG_TYPE.LEVEL_UP_MSG:
                {
                    LevelUpEnd();
                }
                break;

            case SharedData.SUB_MSG_TYPE.RANK_UP_MSG:
                {
                    RankUpEnd();
                }
                break;
            case SharedData.SUB_MSG_TYPE.REVIVAL_RECONFIRM_MSG:
                {
                    RevivalEvent(0);
                }
                break;
            case SharedData.SUB_MSG_TYPE.UPDATE_MSG:
                {
                    UpdateOk();
                }
                break;
            case SharedData.SUB_MSG_TYPE.QUEST_MSG:
                {
                    SendQuestReward(this.SaveParam0);
                }
                break;
            case SharedData.SUB_MSG_TYPE.NET_GROUP_START_MSG:
                {
                    ReconnectServer();
                }
                break;
            case SharedData.SUB_MSG_TYPE.APP_QUIT:
                {
                    // Both quit kinds end the application here, before OnOkEventHandler runs.
                    Application.Quit();
                }
                break;
            case SharedData.SUB_MSG_TYPE.GOOGLE_LINK_MSG:
                {
                    GoogleLinkEvent();
                }
                break;
            case SharedData.SUB_MSG_TYPE.RECONNECT_MSG:
                {
                    Reconnect();
                }
                break;
            case SharedData.SUB_MSG_TYPE.TWOBTN_APP_QUIT:
                {
                    Application.Quit();
                }
                break;
            case SharedData.SUB_MSG_TYPE.AUTO_LOGIN_MSG:
                {
                    AutoLoginEvent();
                }
                break;
            case SharedData.SUB_MSG_TYPE.TABLE_RELOAD:
                {
                    ReloadTableEvent();
                }
                break;
            case SharedData.SUB_MSG_TYPE.DAY_REWARD_EVENTMSG:
                {
                    DayRewardEvent();
                }
                break;
           case SharedData.SUB_MSG_TYPE.PACKAGE_UP_SELECT_MSG:
                {
                    PackageUpEvent();
                }
                
                break;
            case SharedData.SUB_MSG_TYPE.ONE_DAY_RECONFIRM_MSG:
                {
                    OneDayRewardEvent();
                }
                break;

        }

        // UPDATE_MSG is the one kind that does not also raise OnOkEventHandler; every other kind,
        // including NONE_MSG, does.
        if (CurMsgType.Equals(SharedData.SUB_MSG_TYPE.UPDATE_MSG) == false && this.OnOkEventHandler != null)
        {
            this.OnOkEventHandler();
        }

    }
    //-------------------------------------------------------------
    #endregion
}
