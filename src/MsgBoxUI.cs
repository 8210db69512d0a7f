/*
 * Drives a result pop-up for a finished day, an event outcome or a death. MsgBoxShowType fills the
 * panel for a survive or die result, and OneDayData followed by PlayerSet fill it for a day
 * summary. EventInfo stores new HP and stress values, and Update animates the bars toward them
 * each frame while UpdateValue is set. MsgBoxShow opens the panel with a scale tween, plays a
 * sound and later starts LoopCount stars. Button presses are forwarded through the events.
 * MsgInitData should run before the show methods, because it picks the language-specific title and
 * quiz objects they toggle.
 */
using System.Collections;
using System;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A MonoBehaviour whose inspector-wired UIGroup widgets are shown, hidden and relabelled by the
/// methods below. Apart from the saved IDs, the star count and the bar-animation values, it keeps
/// no game state.
/// </summary>
public class MsgBoxUI : MonoBehaviour
{
    public delegate void TwoIntEvent(int Value1, int Value2);
    public delegate void VoidEvent();
    public delegate void IntEvent(int Value);

    /// <summary>
    /// Raised by both OK buttons with SaveDieID and SaveEventID. Both IDs are -1 after a survive
    /// result and after the panel is hidden.
    /// </summary>
    public event TwoIntEvent OnOkEventHandler;
    /// <summary>
    /// Raised by the reward button with no arguments.
    /// </summary>
    public event VoidEvent OnRewardEventHandler;
    /// <summary>
    /// Raised by the ads button, but only when the last result shown was a death; it carries
    /// SaveDieID.
    /// </summary>
    public event IntEvent OnRevivalEventHandler;

    /// <summary>
    /// Raised when the share button is clicked.
    /// </summary>
    public event VoidEvent OnShareUIShowEventHandler;

    /// <summary>
    /// Serializable so the widget references can be assigned in the inspector. MsgInitData
    /// overwrites SuccSpr, FailSpr and LiveTitleSpr at runtime with the Japanese or Korean variant
    /// objects listed at the end.
    /// </summary>
    [System.Serializable]
    public class UIMsgBoxGroup
    {
        public UILabel MsgLabel;
        public UISprite CharSpr;
        public UILabel LiveTitle;
        public UILabel DieTitle;
        public UIButton OkBtn;
        public UILabel OkLabel;
        public GameObject LiveGroup;
        public GameObject DieGroup;
        public UIButton AdsBtn;
        public UILabel AdsLabel;
        public UIButton RewardBtn;
        public UILabel RewardLabel;
        public UILabel SubDieTitle;

        public GameObject CostObj;

        public UILabel CostValue;
        public UISprite CostSpr;
        public UILabel Cost_CommentValue;
        public UISprite BG_Spr;
        public GameObject EventGroup;

        public SequenceList CharSequenceList;

        public UISprite HPValue;
        public UISprite StressValue;

        public UILabel HPLabel;
        public UILabel StressLabel;

        public GameObject Status_BGObj;
        public GameObject HP_ResultObj;
        public GameObject ST_ResultObj;

        public UILabel HP_ResultValue;
        public UILabel HP_CommentValue;
        public UILabel ST_ResultValue;
        public UILabel ST_CommentValue;
        public UISprite HP_ResultSpr;
        public UISprite ST_ResultSpr;

        public UILabel LiveDayLabel;
        public GameObject LiveEffectObj;
        public GameObject DieEffectObj;
        public GameObject ScreenObj;

        public GameObject RevivalObj;
        public UILabel RevivalLabel;

        public UILabel DeadLineString_2;
        public UILabel DeadLineString_3;

        public UISprite CircleSpr;
        public GameObject CharPos;

        public UISprite OneDayBg_Spr;

        public UIButton LongOKBtn;
        public UILabel LongOKLabel;

        public UIButton SharedBtn;
        public UILabel SharedLabel;

        public GameObject LiveTitleSpr;
        public GameObject FailSpr;
        public GameObject SuccSpr;

        public GameObject LiveKorObj;
        public GameObject LiveJapObj;
        public GameObject DeadKorObj;
        public GameObject DeadJapObj;

        /// <summary>
        /// Language variants of the quiz pass and fail marks. Only the pair matching the chosen
        /// language is ever switched on again after MsgInitData.
        /// </summary>
        public GameObject QuizSuccKorObj;
        public GameObject QuizSuccJapObj;
        public GameObject QuizFailKorObj;
        public GameObject QuizFailJapObj;
    }

    public UIMsgBoxGroup UIGroup;
    public StarGroupUI UIEffectGroup;

    /// <summary>
    /// Set by OneDayData and read once by PlayerSet, which picks the character animation and star
    /// count from it and then resets it to 0.
    /// </summary>
    public int OneDayGrade = 0;

    /// <summary>
    /// Outcome of the last MsgBoxShowType call. It selects the open sound, the star effect mode,
    /// the colour of the money comments and whether the ads button raises the revival event.
    /// </summary>
    protected bool ResultIsLive = false;

    /// <summary>
    /// Copied from EventValue in MsgBoxShowType. EventInfo returns at once unless it is true.
    /// </summary>
    public bool EventType = false;

    /// <summary>
    /// Public switch. While it is true, Update moves the shown HP and stress toward the PlayerData
    /// values, and Update clears it once both have arrived.
    /// </summary>
    public bool UpdateValue = false;

    /// <summary>
    /// Shown HP and stress. They start at the values from before EventInfo and are advanced by
    /// Update until they equal the PlayerData values.
    /// </summary>
    protected float PastHP = 0.0f;
    protected float PastStress = 0.0f;

    /// <summary>
    /// Change written into the result labels. It can come from EventInfo's explicit plus and minus
    /// arguments rather than from the real difference.
    /// </summary>
    protected float UpdateHP = 0.0f;
    protected float UpdateStress = 0.0f;

    /// <summary>
    /// Real difference between the new and old values, used as the per-second speed in Update.
    /// Because of this, a bar reaches its target after about one second of frame time, whatever the
    /// size of the change.
    /// </summary>
    protected float RealUpdateHP = 0.0f;
    protected float RealUpdateStress = 0.0f;

    /// <summary>
    /// IDs forwarded by the OK and revival events. They are -1 for survive results and after the
    /// panel is hidden.
    /// </summary>
    protected int SaveDieID = 0;
    protected int SaveEventID = 0;

    /// <summary>
    /// Number of stars passed to UIEffectGroup.StartStartEffect. It is reset to 3 by each
    /// MsgBoxShowType call and can be overridden by the result table's star count or by PlayerSet.
    /// </summary>
    protected int LoopCount = 3;

    /// <summary>
    /// Prefab instance currently parented under ScreenObj; AddScreentData replaces it.
    /// </summary>
    protected GameObject SourceObj;

    /// <summary>
    /// Binds the five buttons. Both OK buttons share OnOkEvent, the share button fires on click,
    /// and the others fire on release.
    /// </summary>
    void Start()
    {
        UIHelper.RegisterUIButtonHandler(UIGroup.OkBtn, gameObject, OnOkEvent, UIButtonMessage.Trigger.OnRelease);
        UIHelper.RegisterUIButtonHandler(UIGroup.AdsBtn, gameObject, OnAdsBtnEvent, UIButtonMessage.Trigger.OnRelease);
        UIHelper.RegisterUIButtonHandler(UIGroup.RewardBtn, gameObject, OnRewardBtnEvent, UIButtonMessage.Trigger.OnRelease);
        UIHelper.RegisterUIButtonHandler(UIGroup.LongOKBtn, gameObject, OnOkEvent, UIButtonMessage.Trigger.OnRelease);
        UIHelper.RegisterUIButtonHandler(UIGroup.SharedBtn, gameObject, OnSharedEvent, UIButtonMessage.Trigger.OnClick);
    }

    /// <summary>
    /// Chooses the Japanese or Korean variants of the survive, death and quiz title objects, hides
    /// the others, and sets the OK labels for Japanese. MsgBoxShowType and OneDayData use SuccSpr,
    /// FailSpr and LiveTitleSpr, so this should run first.
    /// </summary>
    public void MsgInitData()
    {
        if(Singleton<GameManager>.Instance.JapanValue == true)
        {
            UIHelper.SetLabelText(UIGroup.LongOKLabel, "確認");
            UIHelper.SetLabelText(UIGroup.OkLabel, "確認");

            // Pointing SuccSpr, FailSpr and LiveTitleSpr at the active-language objects means
            // later code only ever toggles those. The other variants are hidden here once and stay
            // hidden.
            UIGroup.SuccSpr = UIGroup.QuizSuccJapObj;
            UIGroup.FailSpr = UIGroup.QuizFailJapObj;

            UIGroup.QuizSuccKorObj.SetActive(false);
            UIGroup.QuizFailKorObj.SetActive(false);

            UIGroup.LiveJapObj.SetActive(true);
            UIGroup.LiveKorObj.SetActive(false);

            UIGroup.DeadJapObj.SetActive(true);
            UIGroup.DeadKorObj.SetActive(false);

            UIGroup.LiveTitleSpr = UIGroup.LiveJapObj;
        }
        else
        {
            UIGroup.SuccSpr = UIGroup.QuizSuccKorObj;
            UIGroup.FailSpr = UIGroup.QuizFailKorObj;

            UIGroup.QuizSuccJapObj.SetActive(false);
            UIGroup.QuizFailJapObj.SetActive(false);

            UIGroup.LiveJapObj.SetActive(false);
            UIGroup.LiveKorObj.SetActive(true);

            UIGroup.DeadJapObj.SetActive(false);
            UIGroup.DeadKorObj.SetActive(true);

            UIGroup.LiveTitleSpr = UIGroup.LiveKorObj;
        }

        // Both quiz marks start hidden. MsgBoxShowType shows at most one of them, and only for
        // quiz events.
        UIGroup.FailSpr.gameObject.SetActive(false);
        UIGroup.SuccSpr.gameObject.SetActive(false);
    }

    /// <summary>
    /// Waits for the end of the frame, because ReadPixels reads the frame buffer and that buffer is
    /// complete only after rendering. The capture then goes into ScreenObj's UI2DSprite, if
    /// ScreenObj has one.
    /// </summary>
    IEnumerator CaptureShot()
    {
        yield return new WaitForEndOfFrame();

        var screenImage = UIGroup.ScreenObj.GetComponent<UI2DSprite>();

        if (screenImage != null)
        {
            screenImage.sprite2D = CaptureScreenShot();
        }
    }

    /// <summary>
    /// Copies the whole screen into a new RGB24 texture with mipmaps and wraps it in a sprite
    /// pivoted at the bottom-left corner. Each call allocates a new texture.
    /// </summary>
    public Sprite CaptureScreenShot()
    {
        Texture2D tex = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, true);
        tex.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0, true);
        tex.Apply();

        return Sprite.Create(tex, new Rect(0, 0, Screen.width, Screen.height), Vector2.zero);
    }

    /// <summary>
    /// Replaces the picture under ScreenObj with a prefab loaded from Resources by ID, destroying
    /// the previous instance first. If the resource is missing or is not a GameObject, the method
    /// returns with the old instance already destroyed and nothing new shown.
    /// </summary>
    private void AddScreentData(bool Live, string ID)
    {
        if (SourceObj != null)
        {
            Destroy(SourceObj);
        }

        UnityEngine.Object TempData = Resources.Load("PrefabData/[UI_GROUP]/[RESULT_SCREEN]/" + ID);

        if (TempData == null)
        {
            return;
        }

        SourceObj = Instantiate(TempData) as GameObject;

        if (SourceObj == null)
        {
            return;
        }

        // Parenting and then resetting local position and scale centres the prefab inside
        // ScreenObj at its own scale, wherever it was instantiated.
        SourceObj.transform.parent = UIGroup.ScreenObj.transform;
        SourceObj.transform.localPosition = Vector3.zero;
        SourceObj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
    }

    /// <summary>
    /// Fills the panel for one result. On survive, a plain day shows only a title and the long OK
    /// button. An event result shows the status bars, a three-part message and a result picture. A
    /// failed quiz (Thema QUIZ and Quiz 0) uses the death background, the fail mark and the
    /// dead-doc texts while the live group stays up. On death, the dead-doc message appears when
    /// ResultID is not -1, and the ads/revival button is shown. TableID, CostType and RewardCost
    /// are not read here.
    /// </summary>
    public void MsgBoxShowType(bool IsLive, int TableID, int AdsValue, int CostType, int RewardCost, int DieID, int EventID,
                               bool EventValue = false, int Quiz = 1, int ResultID = -1)
    {
        // The star effect sits higher here (y 396) than in the day summary (y 277).
        UIEffectGroup.gameObject.transform.localPosition = new Vector3(0f, 396f, 0f);

        DocTableManager FirstDTManager = null;
        DocTableManager DescDTManager = null;
        DocTableManager EndDTManager = null;

        LoopCount = 3;

        ResultIsLive = IsLive;

        UIGroup.ScreenObj.SetActive(true);

        UIGroup.CircleSpr.gameObject.SetActive(false);

        UIGroup.LiveEffectObj.SetActive(false);
        UIGroup.DieEffectObj.SetActive(false);

        UIGroup.BG_Spr.color = Color.white;

        // Kept disabled while the sprite is chosen and enabled again near the end of the method.
        // If the early return below is taken, it stays disabled and the saved IDs keep their old
        // values.
        UIGroup.BG_Spr.enabled = false;

        UIGroup.DeadLineString_2.gameObject.SetActive(false);
        UIGroup.DeadLineString_3.gameObject.SetActive(false);

        UIGroup.BG_Spr.gameObject.SetActive(true);
        UIGroup.OneDayBg_Spr.gameObject.SetActive(false);

        UIGroup.RewardBtn.gameObject.SetActive(true);
        UIGroup.OkBtn.gameObject.SetActive(true);

        UIGroup.LongOKBtn.gameObject.SetActive(false);

        // DieID is looked up even for survive results, because its Thema decides whether the
        // result is a quiz.
        EventDataDesc EventDataDesc = Singleton<GameManager>.Instance.EventTableManager.GetEventDataDesc(DieID);

        if (EventDataDesc == null)
        {
            return;
        }

        if(UIGroup.FailSpr != null)
        {
            UIGroup.FailSpr.gameObject.SetActive(false);
            UIGroup.SuccSpr.gameObject.SetActive(false);
        }

        if (IsLive == true)
        {
            bool IsQuiz = false;

            if (EventDataDesc.Thema.Equals("QUIZ"))
            {
                IsQuiz = true;
            }

            UIGroup.MsgLabel.gameObject.SetActive(false);

            LiveGroupShow(true);

            // Example: Thema QUIZ with Quiz 0 gives Death_01. Quiz 1, or any other Thema, gives
            // Life_01.
            UIGroup.BG_Spr.spriteName = IsQuiz == true && Quiz == 0 ? "Death_01" : "Life_01";

            // Without an event, only the title and the long OK button remain, and the stats, ads
            // and reward buttons are hidden.
            if (EventValue == false)
            {
                UIGroup.Status_BGObj.SetActive(false);
                UIGroup.HP_ResultObj.SetActive(false);
                UIGroup.ST_ResultObj.SetActive(false);
                UIGroup.RewardBtn.gameObject.SetActive(false);
                UIGroup.OkBtn.gameObject.SetActive(false);
                UIGroup.LongOKBtn.gameObject.SetActive(true);

                UIHelper.SetLabelText(UIGroup.LiveTitle, Singleton<GameManager>.Instance.JapanValue == true ? "今日も無事に!!" : "오늘도 무사히!!");

                UIGroup.AdsBtn.gameObject.SetActive(false);
                UIGroup.RewardBtn.gameObject.SetActive(false);
            }
            else
            {
                UIGroup.RewardBtn.gameObject.SetActive(false);
                UIGroup.OkBtn.gameObject.SetActive(false);
                UIGroup.LongOKBtn.gameObject.SetActive(true);
                UIGroup.Status_BGObj.SetActive(true);
                UIGroup.HP_ResultObj.SetActive(true);
                UIGroup.ST_ResultObj.SetActive(true);
                UIHelper.SetLabelText(UIGroup.LiveTitle, Singleton<GameManager>.Instance.JapanValue == true ? "イベント結果!!" : "이벤트 결과!!");

                string DocBaseString = string.Empty;
                string DocDesc = string.Empty;
                string DocEndString = string.Empty;

                int StringKey = -1;

                // Failed quiz. The live title is hidden, the fail mark is shown, and all three
                // texts come from the dead documents with the QUIZ type.
                if (IsQuiz == true && Quiz == 0)
                {
                    UIGroup.LiveTitleSpr.gameObject.SetActive(false);

                    UIGroup.FailSpr.gameObject.SetActive(true);

                    if (Singleton<GameManager>.Instance.ResultDocManger.TryGetValue("FIRST_DEAD_DOC", out FirstDTManager) == false)
                    {
                        Debug.Log("Dead_First_Error");
                    }

                    if (Singleton<GameManager>.Instance.ResultDocManger.TryGetValue("END_DEAD_DOC", out EndDTManager) == false)
                    {
                        Debug.Log("Dead_End_Error");
                    }

                    if (Singleton<GameManager>.Instance.ResultDocManger.TryGetValue("DEAD_DOC", out DescDTManager) == false)
                    {
                        Debug.Log("Dead_End_Error");
                    }

                    // StringKey is passed by ref, so the calls can set it. Whatever value is left
                    // after the end-string call selects the result picture further down.
                    DocBaseString = FirstDTManager.GetDocTypeRandomString("QUIZ", ref StringKey);
                    DocDesc = DescDTManager.GetTextDesc(ResultID);
                    DocEndString = EndDTManager.GetDocTypeRandomString("QUIZ", ref StringKey);
                }
                else
                {
                    UIGroup.LiveTitleSpr.gameObject.SetActive(false);

                    string DocType = "QUIZ";

                    // Ordinary events use the HOME type and show the live title. Passed quizzes
                    // keep the QUIZ type and show the success mark instead.
                    if (IsQuiz == false)
                    {
                        DocType = "HOME";
                        UIGroup.LiveTitleSpr.gameObject.SetActive(true);
                    }
                    else
                    {
                        UIGroup.SuccSpr.gameObject.SetActive(true);
                    }

                    if (Singleton<GameManager>.Instance.ResultDocManger.TryGetValue("FIRST_LIVE_DOC", out FirstDTManager) == false)
                    {
                        Debug.Log("Dead_First_Error");
                    }

                    if (Singleton<GameManager>.Instance.ResultDocManger.TryGetValue("END_LIVE_DOC", out EndDTManager) == false)
                    {
                        Debug.Log("Dead_End_Error");
                    }

                    if (Singleton<GameManager>.Instance.ResultDocManger.TryGetValue("LIVE_DOC", out DescDTManager) == false)
                    {
                        Debug.Log("Dead_End_Error");
                    }

                    StringKey = -1;

                    DocBaseString = FirstDTManager.GetDocTypeRandomString(DocType, ref StringKey);
                    DocDesc = DescDTManager.GetTextDesc(ResultID);
                    // The end string uses the event's own Thema, while the first string uses HOME
                    // or QUIZ as chosen above.
                    DocEndString = EndDTManager.GetDocTypeRandomString(EventDataDesc.Thema, ref StringKey);

                    ResultTableDesc ResultTableDesc = Singleton<GameManager>.Instance.ResultTableManager.GetResultDataDesc(ResultID);

                    if (ResultTableDesc != null)
                    {
                        // For live events the star count comes from the result table. A passed
                        // quiz overrides it back to 3 just below.
                        LoopCount = ResultTableDesc.StarCount;
                    }

                    // 퀴즈 성공화면은 별 3개.
                    if(IsQuiz == true)
                    {
                        LoopCount = 3;
                    }
                }

                // Only the first line gets the player's name in place of [user].
                DocBaseString = DocBaseString.Replace("[user]", Singleton<GameManager>.Instance.UserName);

                // Colour tags in the label text: the first and last lines are black (000000), and
                // the middle description is 2478FF.
                string DocDescMsg = "[000000]" + DocBaseString + "\n[2478FF]" + DocDesc + "\n[000000]" + DocEndString;

                UIHelper.SetLabelText(UIGroup.SubDieTitle, DocDescMsg);

                // Both the ads and the reward button are hidden for event results.
                RewardBtnAllShow(false);

                // A key of -1 means no key was produced, so no picture is loaded.
                if (StringKey != -1)
                {
                    StringTableDesc Data = EndDTManager.GetTextData(StringKey);

                    if (Data == null)
                    {
                        Debug.Log(StringKey);
                    }
                    else
                    {
                        AddScreentData(true, Data.RsID);
                    }
                }
            }

            // On every survive path the reward button is left disabled.
            UIGroup.RewardBtn.isEnabled = false;
        }
        else
        {
            UIGroup.MsgLabel.gameObject.SetActive(false);

            DieGroupShow(true);

            UIGroup.BG_Spr.spriteName = "Death_01";

            int StringKey = -1;

            // A ResultID of -1 hides the death message. StringKey then stays -1, so no picture is
            // loaded either.
            if (ResultID != -1)
            {
                UIGroup.SubDieTitle.gameObject.SetActive(true);

                if (Singleton<GameManager>.Instance.ResultDocManger.TryGetValue("FIRST_DEAD_DOC", out FirstDTManager) == false)
                {
                    Debug.Log("Dead_First_Error");
                }

                if (Singleton<GameManager>.Instance.ResultDocManger.TryGetValue("END_DEAD_DOC", out EndDTManager) == false)
                {
                    Debug.Log("Dead_End_Error");
                }

                if (Singleton<GameManager>.Instance.ResultDocManger.TryGetValue("DEAD_DOC", out DescDTManager) == false)
                {
                    Debug.Log("Dead_End_Error");
                }

                // Death messages always use the HOME type, whatever the event's Thema.
                string DocBaseString = FirstDTManager.GetDocTypeRandomString("HOME", ref StringKey);
                string DocDesc = DescDTManager.GetTextDesc(ResultID);
                string DocEndString = EndDTManager.GetDocTypeRandomString("HOME", ref StringKey);

                DocBaseString = DocBaseString.Replace("[user]", Singleton<GameManager>.Instance.UserName);

                // Same three-part layout as the survive message, but the outer lines are white for
                // the death background.
                string DocDescMsg = "[ffffff]" + DocBaseString + "\n[2478FF]" + DocDesc + "\n[ffffff]" + DocEndString;

                UIHelper.SetLabelText(UIGroup.SubDieTitle, DocDescMsg);
            }
            else
            {
                UIGroup.SubDieTitle.gameObject.SetActive(false);
            }

            if (StringKey != -1)
            {
                StringTableDesc Data = EndDTManager.GetTextData(StringKey);

                if (Data == null)
                {
                    Debug.Log(StringKey);
                }
                else
                {
                    AddScreentData(false, Data.RsID);
                }
            }

            // On death the ads button takes the reward button's place.
            AdsBtnShow(true);

            // AdsValue 1 with an advert ready gives the ad-revival label; any other case gives the
            // plain revival label. RevivalObj is hidden in both cases.
            if (AdsValue == 1 && Vungle.isAdvertAvailable())
            {
                UIHelper.SetLabelText(UIGroup.AdsLabel, Singleton<GameManager>.Instance.JapanValue == true ? "広告 復活" : "광고 부활");
                UIGroup.RevivalObj.SetActive(false);
            }
            else
            {
                UIHelper.SetLabelText(UIGroup.AdsLabel, Singleton<GameManager>.Instance.JapanValue == true ? "復活" : "부활");
                UIGroup.RevivalObj.SetActive(false);
            }

            UIGroup.AdsBtn.isEnabled = true;
        }

        UIGroup.BG_Spr.enabled = true;

        // The event group is visible only for event results.
        UIGroup.EventGroup.SetActive(EventValue);

        UIGroup.CostObj.SetActive(true);
        
        // IDs are kept only for deaths, so the OK listeners receive -1 and -1 after a survive
        // result.
        SaveDieID = ResultIsLive == true ? -1 : DieID;
        SaveEventID = ResultIsLive == true ? -1 : EventID;

        EventType = EventValue;
    }

    public void MsgBoxRewardButtonHide()
    {
        UIGroup.RewardBtn.isEnabled = false;
    }

    /// <summary>
    /// Recomputes the ads label with the same rule MsgBoxShowType applies on a death result.
    /// </summary>
    public void MsgBoxButtonRefresh(int Value)
    {
        if (Value == 1 && Vungle.isAdvertAvailable())
        {
            UIHelper.SetLabelText(UIGroup.AdsLabel, Singleton<GameManager>.Instance.JapanValue == true ? "広告 復活" : "광고 부활");
            UIGroup.RevivalObj.SetActive(false);
        }
        else
        {
            UIHelper.SetLabelText(UIGroup.AdsLabel, Singleton<GameManager>.Instance.JapanValue == true ? "復活" : "부활");
            UIGroup.RevivalObj.SetActive(false);
        }
    }

    /// <summary>
    /// Enables or disables the ads/revival button without hiding it.
    /// </summary>
    public void RevivalBtnEnable(bool show = false)
    {
        UIGroup.AdsBtn.isEnabled = show;
    }

    /// <summary>
    /// Moves the given character under CharPos with scale 1 and zero offset. It then picks the
    /// animation and star count from OneDayGrade, which OneDayData sets, so call it after
    /// OneDayData. Grades 0–3 give 1 star and animation 11, 4–6 give 2 stars and animation 2, and 7
    /// or more give 3 stars and animation 6. A negative grade leaves both unchanged.
    /// </summary>
    public void PlayerSet(SequenceList Player)
    {
        // Deactivating around the reparent makes Unity run the character's disable and enable
        // callbacks once it is in its new place.
        Player.gameObject.SetActive(false);

        Player.transform.parent = UIGroup.CharPos.transform;
        Player.transform.localScale = Vector3.one;
        Player.transform.localPosition = Vector3.zero;

        Player.gameObject.SetActive(true);

        if (OneDayGrade >= 0 && OneDayGrade <= 3)
        {
            LoopCount = 1;
            Player.SetSequenceAni(11, false);
        }else if(OneDayGrade >= 4 && OneDayGrade <= 6)
        {
            LoopCount = 2;
            Player.SetSequenceAni(2, false);
        } else if(OneDayGrade >= 7) {
            LoopCount = 3;
            Player.SetSequenceAni(6, false);
        }

        // Resetting to 0 means a second call without a new OneDayData falls into the 0–3 case.
        OneDayGrade = 0;
    }

    /// <summary>
    /// Switches the panel to the day summary. It hides the result picture and the normal
    /// background, and shows the character position, circle, live effect and day background. It
    /// writes the grade text and the money earned or spent, and keeps only the long OK button.
    /// Grade is stored for PlayerSet.
    /// </summary>
    public void OneDayData(int Grade, int RewardMoney, SequenceList PlayerData)
    {
        UIGroup.LiveTitleSpr.gameObject.SetActive(false);

        UIGroup.SubDieTitle.gameObject.SetActive(true);

        UIGroup.LiveEffectObj.SetActive(true);

        UIGroup.CircleSpr.gameObject.SetActive(true);

        UIGroup.CharPos.SetActive(true);
        UIGroup.Cost_CommentValue.gameObject.SetActive(true);
        UIGroup.ScreenObj.SetActive(false);

        UIGroup.DeadLineString_2.gameObject.SetActive(false);
        UIGroup.DeadLineString_3.gameObject.SetActive(false);

        UIGroup.BG_Spr.gameObject.SetActive(false);
        UIGroup.OneDayBg_Spr.gameObject.SetActive(true);

        string DayResultString = Singleton<GameManager>.Instance.DayResultTableManager.GetGradeString(Grade);

        // If the table has no text for this grade, the previous label text stays and only a log
        // line is written.
        if(DayResultString != null)
        {
            DayResultString = DayResultString.Replace("[user]", Singleton<GameManager>.Instance.UserName);

            UIHelper.SetLabelText(UIGroup.SubDieTitle, "[000000]" + DayResultString);
        }
        else
        {
            Debug.Log("NotData DayResult : " + Grade);
        }

        string ColorString = "[ff0000]";

        // Negative money means spent, shown in red with the spend comment. Zero or more counts as
        // earned and is shown in black. Example: -1500 shows 1,500 in red, with digit grouping
        // following the current culture.
        if(RewardMoney < 0)
        {
            // The comment colour follows ResultIsLive from the previous MsgBoxShowType call, not
            // anything set in this method.
            UIHelper.SetLabelText(UIGroup.Cost_CommentValue, (ResultIsLive == true ? "[000000]" : "[ffffff]") + (Singleton<GameManager>.Instance.JapanValue == true ? "を使用しました。" : "을 사용했습니다."));
        }
        else
        {
            ColorString = "[000000]";
            UIHelper.SetLabelText(UIGroup.Cost_CommentValue, (ResultIsLive == true ? "[000000]" : "[ffffff]") + (Singleton<GameManager>.Instance.JapanValue == true ? "を稼ぎました." : "을 벌었습니다."));
        }

        RewardMoney = Math.Abs(RewardMoney);
        string MoneyValue = string.Format("{0:n0}", RewardMoney);

        UIHelper.SetLabelText(UIGroup.CostValue, ColorString + MoneyValue);

        OneDayGrade = Grade;

        UIEffectGroup.gameObject.transform.localPosition = new Vector3(0f, 277f, 0f);

        RewardBtnAllShow(false);
        UIGroup.LongOKBtn.gameObject.SetActive(true);
    }

    // 데이터 보여주기
    public void EventInfo(int hp, int stress, int Money,
                          int Hp_Plus = 0, int HP_Minus = 0, int Stress_Plus = 0, int Stress_Minus = 0)
    {
        // Records the new HP and stress in PlayerData, keeps the old values in PastHP and
        // PastStress as the animation start, and fills the change labels and the money line. It
        // does nothing unless the last MsgBoxShowType call was an event result.
        if (EventType == false)
        {
            return;
        }

        PastHP = Singleton<GameManager>.Instance.PlayerData.HP_Value;
        PastStress = Singleton<GameManager>.Instance.PlayerData.StressValue;

        // PlayerData is written here, so the new values stay in place even if the bar animation
        // never runs.
        Singleton<GameManager>.Instance.PlayerData.HP_Value = hp;
        Singleton<GameManager>.Instance.PlayerData.StressValue = stress;

        // These real differences drive Update. Example: HP going from 60 to 45 gives -15, so the
        // bar drops 15 points per second of frame time.
        RealUpdateHP = hp - PastHP;
        RealUpdateStress = stress - PastStress;

        // With no explicit amounts, the labels show the real change. Otherwise each non-zero
        // argument sets its label, and a minus wins over a plus given in the same call. A stat
        // given neither keeps the value from the previous EventInfo call.
        if (Hp_Plus == 0 && HP_Minus == 0 && Stress_Plus == 0 && Stress_Minus == 0)
        {
            UpdateHP = hp - PastHP;
            UpdateStress = stress - PastStress;
        }
        else
        {
            if(Hp_Plus != 0)
            {
                UpdateHP = Hp_Plus;
            }
            if(HP_Minus != 0)
            {
                UpdateHP = -HP_Minus;
            }
            if(Stress_Plus != 0)
            {
                UpdateStress = Stress_Plus;
            }
            if(Stress_Minus != 0)
            {
                UpdateStress = -Stress_Minus;
            }
        }


        // An HP loss is red, but for stress the rule is flipped, so a rise is red. Only the
        // magnitude is shown, truncated to an int.
        UIHelper.SetLabelText(UIGroup.HP_ResultValue, (UpdateHP < 0.0f ? "[ff0000]" : "[000000]") + ((int)Math.Abs(UpdateHP)).ToString());
        UIHelper.SetLabelText(UIGroup.ST_ResultValue, (UpdateStress > 0.0f ? "[ff0000]" : "[000000]") + ((int)Math.Abs(UpdateStress)).ToString());

        // Both arrows are hidden, though their sprite names and sizes are still set below.
        UIGroup.HP_ResultSpr.gameObject.SetActive(false);
        UIGroup.ST_ResultSpr.gameObject.SetActive(false);

        // A zero HP change counts as a gain and gets the Up arrow.
        if (UpdateHP < 0.0f)
        {
            UIGroup.HP_ResultSpr.spriteName = "Down";

            UIHelper.SetLabelText(UIGroup.HP_CommentValue, (Singleton<GameManager>.Instance.JapanValue == true ? 
                                  ("[000000]が減りました。") : ("[000000]이 줄었습니다.")));
        }
        else
        {
            UIGroup.HP_ResultSpr.spriteName = "Up";

            UIHelper.SetLabelText(UIGroup.HP_CommentValue, (Singleton<GameManager>.Instance.JapanValue == true ?
                                  ("[000000]が増えました。") : ("[000000]이 늘었습니다.")));
        }

        // A stress rise gets the Down arrow, and zero counts as relief.
        if (UpdateStress > 0.0f)
        {
            UIGroup.ST_ResultSpr.spriteName = "Down";

            UIHelper.SetLabelText(UIGroup.ST_CommentValue, (Singleton<GameManager>.Instance.JapanValue == true ?
                                  ("[000000]を受けました。") : ("[000000]을 받았습니다.")));
        }
        else
        {
            UIGroup.ST_ResultSpr.spriteName = "Up";

            UIHelper.SetLabelText(UIGroup.ST_CommentValue, (Singleton<GameManager>.Instance.JapanValue == true ?
                                  ("[000000]を発散しました。") : ("[000000]을 해소 하였습니다.")));
        }

        // Each arrow widget is resized to its atlas sprite's pixel size, because the Up and Down
        // sprites are swapped in.
        UIWidget CheckWidget = UIGroup.HP_ResultSpr.GetComponent<UIWidget>();

        if (CheckWidget != null)
        {
            CheckWidget.width = UIGroup.HP_ResultSpr.GetAtlasSprite().width;
            CheckWidget.height = UIGroup.HP_ResultSpr.GetAtlasSprite().height;
        }

        CheckWidget = UIGroup.ST_ResultSpr.GetComponent<UIWidget>();

        if (CheckWidget != null)
        {
            CheckWidget.width = UIGroup.ST_ResultSpr.GetAtlasSprite().width;
            CheckWidget.height = UIGroup.ST_ResultSpr.GetAtlasSprite().height;
        }

        // The labels start at the old values, and Update counts them toward the new ones.
        UIHelper.SetLabelText(UIGroup.HPLabel, PastHP + " / 100 ");
        UIHelper.SetLabelText(UIGroup.StressLabel, PastStress + " / 100 ");

        // Zero money hides the whole cost area instead of showing 0.
        if (Money != 0)
        {
            string ColorString = "[ff0000]";

            if (Money < 0)
            {
                UIHelper.SetLabelText(UIGroup.Cost_CommentValue, (ResultIsLive == true ? "[000000]" : "[ffffff]") + 
                                      (Singleton<GameManager>.Instance.JapanValue == true ? "を使用しました。" : "을 사용했습니다."));
            }
            else
            {
                ColorString = "[000000]";
                UIHelper.SetLabelText(UIGroup.Cost_CommentValue, (ResultIsLive == true ? "[000000]" : "[ffffff]") +
                                      (Singleton<GameManager>.Instance.JapanValue == true ? "を稼ぎました." : "을 벌었습니다."));
            }

            Money = Math.Abs(Money);

            string MoneyValue = string.Format("{0:n0}", Money);

            UIHelper.SetLabelText(UIGroup.CostValue, ColorString + MoneyValue);
        }
        else
        {
            UIGroup.CostObj.SetActive(false);
        }

        // The OK buttons are blocked until Update finishes the bar animation; they are re-enabled
        // only if UpdateValue is set.
        UIGroup.OkBtn.enabled = false;
        UIGroup.LongOKBtn.enabled = false;
    }

    public void RevivalCost(int Cost)
    {
        UIHelper.SetLabelText(UIGroup.RevivalLabel, "+" + Cost.ToString());
    }

    public void LiveDay(string Day)
    {
        UIHelper.SetLabelText(UIGroup.LiveDayLabel, Day);
    }

    // 데이터 업데이트
    public void Update()
    {
        // Runs every frame, but does work only after EventInfo has set the targets and something
        // outside has set UpdateValue.
        if (UpdateValue == false)
        {
            return;
        }

        if (Singleton<GameManager>.Instance.PlayerData == null)
        {
            return;
        }

        if(RealUpdateHP != 0.0f)
        {
            // Example: stress going from 30 to 50 with deltaTime 0.02 adds 0.4 per frame. It
            // reaches 50 after about 50 frames, where the clamp stops it exactly on the target.
            PastHP += Time.deltaTime * RealUpdateHP;

            // The clamps stop overshoot in either direction, which lets the exact equality check
            // below succeed.
            if(RealUpdateHP >= 0.0f && PastHP >= Singleton<GameManager>.Instance.PlayerData.HP_Value)
            {
                PastHP = Singleton<GameManager>.Instance.PlayerData.HP_Value;
            }

            if(RealUpdateHP < 0.0f && PastHP <= Singleton<GameManager>.Instance.PlayerData.HP_Value)
            {
                PastHP = Singleton<GameManager>.Instance.PlayerData.HP_Value;
            }

            // The fill assumes a 0–100 scale.
            UIGroup.HPValue.fillAmount = (PastHP) / 100.0f;
            UIHelper.SetLabelText(UIGroup.HPLabel, ((int)(PastHP)) + " / 100 ");
        }

        if(RealUpdateStress != 0.0f)
        {
            PastStress += Time.deltaTime * RealUpdateStress;

            if(RealUpdateStress >= 0 && PastStress >= Singleton<GameManager>.Instance.PlayerData.StressValue)
            {
                PastStress = Singleton<GameManager>.Instance.PlayerData.StressValue;
            }

            if(RealUpdateStress < 0.0f && PastStress <= Singleton<GameManager>.Instance.PlayerData.StressValue)
            {
                PastStress = Singleton<GameManager>.Instance.PlayerData.StressValue;
            }

            // The stress bar is inverted: 0 stress fills it and 100 empties it.
            UIGroup.StressValue.fillAmount = 1.0f - ((PastStress) / 100.0f);
            UIHelper.SetLabelText(UIGroup.StressLabel, ((int)(PastStress)) + " / 100 ");
        }

        // Exact float equality holds here. A stat with a zero difference started equal to its
        // integer target, and a moving stat is clamped onto it.
        if (PastStress == Singleton<GameManager>.Instance.PlayerData.StressValue && PastHP == Singleton<GameManager>.Instance.PlayerData.HP_Value)
        {
            UIHelper.SetLabelText(UIGroup.HPLabel, Singleton<GameManager>.Instance.PlayerData.HP_Value + " / 100 ");
            UIHelper.SetLabelText(UIGroup.StressLabel, Singleton<GameManager>.Instance.PlayerData.StressValue + " / 100 ");

            UpdateValue = false;

            // Re-enabling the OK buttons only here is what makes them wait for the animation to
            // finish.
            UIGroup.OkBtn.enabled = true;
            UIGroup.LongOKBtn.enabled = true;
        }
    }

    /// <summary>
    /// Hiding clears the screenshot sprite, the saved IDs, any scale tween and the stars, and
    /// restores scale 1. Showing starts from scale 0 and adds a fresh 0.3 s tween to scale 1. It
    /// plays the day, survive or death sound and, after 0.4 s, starts LoopCount stars, in death
    /// mode when ResultIsLive is false.
    /// </summary>
    public void MsgBoxShow(bool show = false, bool OneDay = false)
    {
        this.gameObject.SetActive(show);

        if (show == false)
        {
            var screenImage = UIGroup.ScreenObj.GetComponent<UI2DSprite>();

            if (screenImage != null)
            {
                screenImage.sprite2D = null;
            }

            SaveDieID = -1;
            SaveEventID = -1;

            TweenScale TweenValue = this.gameObject.GetComponent<TweenScale>();

            if (TweenValue != null)
            {
                Destroy(TweenValue);
            }

            UIEffectGroup.ChildStarShow(show);

            this.gameObject.transform.localScale = Vector3.one;
        }
        else
        {
            // Any existing tween is destroyed first, so two tweens never drive the scale at the
            // same time.
            this.gameObject.transform.localScale = Vector3.zero;

            TweenScale TweenValue = this.gameObject.GetComponent<TweenScale>();

            if (TweenValue != null)
            {
                Destroy(TweenValue);
            }

            TweenValue = this.gameObject.AddComponent<TweenScale>();

            TweenValue.from = Vector3.zero;
            TweenValue.to = Vector3.one;

            TweenValue.duration = 0.3f;

            // With ignoreTimeScale false, the tween follows Time.timeScale.
            TweenValue.ignoreTimeScale = false;

            TweenValue.onFinished.Add(new EventDelegate(ShowEnd));

            if (OneDay == true)
            {
                Singleton<GameManager>.Instance.GameSoundManager.EffSoundPlay("result_survive_day", 0.9f);
            }
            else
            {
                if (ResultIsLive == true)
                {
                    Singleton<GameManager>.Instance.GameSoundManager.EffSoundPlay("result_survive", 0.9f);
                }
                else
                {
                    Singleton<GameManager>.Instance.GameSoundManager.EffSoundPlay("result_death", 0.9f);
                }
            }

            // LoopCount and ResultIsLive are read when the delay ends, not now. A PlayerSet call
            // within those 0.4 s still changes the star count.
            StartCoroutine(ChangeSceneDelay(() =>
            {
                UIEffectGroup.StartStartEffect(LoopCount, !ResultIsLive);
            },
                            0.4f));
        }
    }

    /// <summary>
    /// Tween finish callback; it does nothing.
    /// </summary>
    public void ShowEnd()
    {
    }

    /// <summary>
    /// Runs NextState after Time seconds of scaled time, 3 by default. If the panel is deactivated
    /// first, the coroutine stops with it and NextState never runs.
    /// </summary>
    IEnumerator ChangeSceneDelay(System.Action NextState, float Time = 3)
    {
        yield return new WaitForSeconds(Time);

        if (NextState != null)
        {
            NextState();
        }
    }

    public void OnSharedEvent(GameObject Obj)
    {
        if (OnShareUIShowEventHandler != null)
        {
            OnShareUIShowEventHandler();
        }
    }

    /// <summary>
    /// Both OK buttons route here.
    /// </summary>
    public void OnOkEvent(GameObject Obj)
    {
        if (OnOkEventHandler != null)
        {
            OnOkEventHandler(SaveDieID, SaveEventID);
        }
    }

    /// <summary>
    /// Shows one of the die and live groups and hides the other. LiveGroupShow is the same with the
    /// flag reversed.
    /// </summary>
    public void DieGroupShow(bool Show = false)
    {
        UIGroup.DieGroup.SetActive(Show);
        UIGroup.LiveGroup.SetActive(!Show);
    }

    /// <summary>
    /// Shows exactly one of the ads and reward buttons. RewardBtnShow is the same with the flag
    /// reversed, and RewardBtnAllShow sets both alike.
    /// </summary>
    public void AdsBtnShow(bool Show = false)
    {
        UIGroup.AdsBtn.gameObject.SetActive(Show);
        UIGroup.RewardBtn.gameObject.SetActive(!Show);
    }

    public void RewardBtnAllShow(bool Show = false)
    {
        UIGroup.AdsBtn.gameObject.SetActive(Show);
        UIGroup.RewardBtn.gameObject.SetActive(Show);
    }

    public void RewardBtnShow(bool Show = false)
    {
        UIGroup.AdsBtn.gameObject.SetActive(!Show);
        UIGroup.RewardBtn.gameObject.SetActive(Show);
    }

    public void LiveGroupShow(bool Show = false)
    {
        UIGroup.DieGroup.SetActive(!Show);
        UIGroup.LiveGroup.SetActive(Show);
    }

    public void OnAdsBtnEvent(GameObject Obj)
    {
        if (Vungle.isAdvertAvailable() == false)
        {
        }

        // The revival event is raised only after a death result. After a survive result, pressing
        // this button has no effect.
        if (ResultIsLive == false)
        {
            if (OnRevivalEventHandler != null)
            {
                OnRevivalEventHandler(SaveDieID);
            }
        }
    }

    /// <summary>
    /// Raises the reward event with no arguments, if anything is listening.
    /// </summary>
    public void OnRewardBtnEvent(GameObject Obj)
    {
        if (OnRewardEventHandler != null)
        {
            OnRewardEventHandler();
        }
    }
}
