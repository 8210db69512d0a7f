/*
 * Drives the in-game scene: it wires up the UI's events, sends the login request and plays the
 * short tween-based moves between story steps. Start waits for GameManager's init coroutine,
 * subscribes to InGameUI, puts the game in the intro state and registers the scene's common clips
 * with the sound manager. GameManager's CurGameState picks what each step does: DirectionEndEvent
 * moves from intro to STATE_HOME_AM, PreStartPackageDirectionEnd loads the group list for the
 * current state, and PreDirectionStart changes the background. Moves share one pattern, removing
 * any old TweenPosition and adding a one-second tween whose finish callback starts the next step.
 */
using Facebook.Unity;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class InGameScene : MonoBehaviour
{
    public InGameUI InGameUIGroups;
    public SpriteRenderer EffectSpr;
    public MeshRenderer PopupSpr;

    public SprAniList PlayerSpr;
    public UVAnimation BG_Value;
    public Material BG_Material;
    public GameObject TargetObj;
    public SpriteRenderer TargetSpr;
    public Animator TargetAni;

    public Material StreetMat;
    public Material CompanyTex;
    public GameObject StartValue;
    public GameObject EndValue;
    public GameObject NextSceneValue;

    public GameObject GroupStartValue;
    public GameObject GroupObj;
    public GameObject ChangeSceneTargetObj;

    public List<AudioClip> CommonAudioClipList;

    /// <summary>
    /// Two 16-bit values drawn at login and sent in rq_login.key; the same values stay on the scene
    /// after the packet is sent.
    /// </summary>
    public ushort[] TeaKey = new ushort[2];

    private void Start()
    {
        Singleton<GameManager>.Instance.InitNetWork();
        StopPlayerAni();
        // The lambda runs only when GameManager's init coroutine calls it, so UI events are not
        // wired before then.
        StartCoroutine(GameManager.InitCoroutine(() =>
        {
            // UI groups are initialised before any handler is attached to them.
            InGameUIGroups.InitUIGroup();

            InGameUIGroups.OnStartEvent += new InGameUI.OnStringEvent(OnGameStartEvent);
            InGameUIGroups.ChangeStateDirectionEventHandler += OnChangeStateDirectionEvent;
            InGameUIGroups.EventResultDirectionStartEventHandler += EventResultDirectionStart;
            InGameUIGroups.CommentDirectionEventHandler += CommentDirectionEvent;
            InGameUIGroups.EventDirectionStartEventHandler += PackageEventMoveDirectionStart;
            InGameUIGroups.EventSelectEventHandler += OnEventSelectEvent;
            InGameUIGroups.ChangeStateEventHandler += OnChangeStateEvent;

            Singleton<GameManager>.Instance.CurGameState = SharedData.STATE_QUILT.STATE_INTRO;

            WakeStateData();

            InGameUIGroups.UpdateGameFactor();

            // Common clips go through AddSoundSource, so null, unnamed or already known clips are
            // skipped.
            foreach(AudioClip clip in CommonAudioClipList)
            {
                Singleton<GameManager>.Instance.GameSoundManager.AddSoundSource(clip);
            }
        }, null));
    }

    public void OnGameStartEvent(string NickName)
    {
        rq_login TempPacket = null;
        MDPacket MdPacket = null;

        if(string.IsNullOrEmpty(NickName))
        {
            Debug.Log("NickName Input!!");
            return;//null 로 되어있으면 리턴하고 로딩 안 넘어감
        }
        // Nothing is sent when the session cannot create the packet pair.
        if (Singleton<NetworkSession>.Instance.OnRQ_PacketCreate<rq_login>(out TempPacket, out MdPacket))
        {
            if (!string.IsNullOrEmpty(NickName))
            {
                // Encoding.Default is the platform's default code page, so one nickname can give
                // different bytes, and a different userkey, on different platforms.
                byte[] nameBytes = System.Text.Encoding.Default.GetBytes(NickName);
                uint sum = 0;
                uint pow = 1;
                // userkey = sum of (byte + 10^i), wrapping at the uint range. Example: bytes 65,66
                // give 65+1 + 66+10 = 142.
                for (int i = 0, iCount = nameBytes.Length; i < iCount; i++)
                {
                    sum += nameBytes[i] + pow;
                    pow *= 10;
                }
                TempPacket.userkey = sum;
                TempPacket.NickName = NickName;
                TempPacket.passcode = new sbyte[32];
                TempPacket.key = new ushort[2];
                for (sbyte i = 0; i < TempPacket.passcode.Length; i++)
                {
                    TempPacket.passcode[i] = i; //20151127 약속된 00~31 배열데이터 넣어줘야함.
                }
                // Four random bytes become the two ushort halves of the key; BitConverter reads
                // them in the machine's byte order.
                byte[] keyBytes = new byte[4];
                using (System.Security.Cryptography.RNGCryptoServiceProvider Rng = new System.Security.Cryptography.RNGCryptoServiceProvider())
                {
                    Rng.GetBytes(keyBytes);
                }
                TeaKey[0] = BitConverter.ToUInt16(keyBytes, 0);
                TeaKey[1] = BitConverter.ToUInt16(keyBytes, 2);
                TempPacket.key[0] = TeaKey[0];
                TempPacket.key[1] = TeaKey[1];
            }
            else
            {
                return;
            }
            Singleton<NetworkSession>.Instance.OnRQ_PacketSend<rq_login>(TempPacket, MdPacket);
        }
    }

    /// <summary>
    /// Runs when the scene-change tween finishes: restarts the next step's pre-direction, then
    /// calls InitDirectionEndProbSuffle on EventManager.
    /// </summary>
    public void InitDirectionEndProb()
    {
        OnNextStartEvent();

        Singleton<EventManager>.Instance.InitDirectionEndProbSuffle();
    }

    /// <summary>
    /// Hides the player, waits one second, then moves ChangeSceneTargetObj to NextSceneValue;
    /// InitDirectionEndProb runs when that move ends.
    /// </summary>
    public void OnChangeSceneDirectionEndEvent()
    {
        PlayerSpr.gameObject.SetActive(false);
        StartCoroutine(ChangeSceneDelay(() =>
        {
            DirectionStart(ChangeSceneTargetObj, NextSceneValue.transform, new EventDelegate(InitDirectionEndProb));
        }));
    }

    public void DirectionStart(GameObject TempObj, Transform EndPos, EventDelegate CallBack)
    {
        TweenPosition Pos = TempObj.gameObject.GetComponent<TweenPosition>();
        if (Pos != null)
        {
            // Destroy is deferred to the end of the frame; disabled, the old tween no longer moves
            // or finishes in this frame.
            Pos.enabled = false;
            GameObject.Destroy(Pos);
        }
        Pos = TempObj.gameObject.AddComponent<TweenPosition>();
        Pos.from = TempObj.transform.localPosition;
        Pos.to = EndPos.localPosition;
        // Only x and y come from EndPos; z stays at the object's own depth.
        Pos.to.z = TempObj.gameObject.transform.localPosition.z;
        Pos.duration = 1.0f;
        Pos.ignoreTimeScale = false;
        // The callback runs when the one-second tween finishes; with ignoreTimeScale false the
        // move follows Time.timeScale.
        Pos.onFinished.Add(CallBack);
    }

    public void OnChangeStateDirectionEvent(int PackageID)
    {
        PlayerSpr.gameObject.SetActive(true);
        // -1 means no package, so the UI's state-direction end runs; any other id resets the UI
        // factors and opens the group list for the current state.
        if(PackageID != -1)
            OnStartPackageEventEnd();
        else
            OnChangeStateDirectionEnd();
    }

    public void OnChangeStateDirectionEnd()
    {
        InGameUIGroups.OnChangeStateDirectionEnd();
    }

    public void OnStartPackageEventEnd()
    {
        InGameUIGroups.InitUIFactor();

        PreStartPackageDirectionEnd();
    }
    /// <summary>
    /// Choice slot held across the half-second delay of the result direction; -1 once the UI has
    /// received it.
    /// </summary>
    protected int SaveSlot;
    public void EventResultDirectionStart(EventDataDesc Data,int Slot)
    {
        SaveSlot = Slot;
        StopPlayerAni();
        // After 0.5 s the comment panel is hidden and the result direction ends with the saved
        // slot.
        StartCoroutine(AlarmDelay(() =>
        {
            InitDirectionState(false);
            EventResultDirectionEnd();
        }));
    }

    IEnumerator AlarmDelay(Action NextState)
    {
        yield return new WaitForSeconds(0.5f);
        if(NextState != null)
            NextState();
    }

    IEnumerator ChangeSceneDelay(Action NextState)
    {
        yield return new WaitForSeconds(1f);
        if (NextState != null)
            NextState();
    }

    private void EventResultDirectionEnd()
    {
        // The tween is removed from TargetSpr, while the position reset below is applied to
        // TargetObj.
        TweenPosition Pos = TargetSpr.gameObject.GetComponent<TweenPosition>();
        if (Pos != null)
        {
            Pos.enabled = false;
            GameObject.Destroy(Pos);
        }

        TargetObj.gameObject.transform.localPosition = StartValue.transform.localPosition;
        
        // SaveSlot is read before it is reset, so the UI gets the slot passed to
        // EventResultDirectionStart.
        InGameUIGroups.OnResultDirectionEnd(SaveSlot);
        SaveSlot = -1;
    }

    public void CommentDirectionEvent(bool Show)
    {
        InitDirectionState(Show);
    }

    public void StopPlayerAni()
    {
    }

    /// <summary>
    /// Restarts the background scroll by clearing BG_Value.StopAni.
    /// </summary>
    public void PlayerPlayAni()
    {
        BG_Value.StopAni = false;
    }

    /// <summary>
    /// Show false hides the comment panel; in this scene false is passed before moves and true when
    /// a choice list is shown.
    /// </summary>
    public void InitDirectionState(bool Show = false)
    {
        InGameUIGroups.CommentValeShow(Show);
    }

    /// <summary>
    /// The target starts at StartValue in its idle animation and slides to EndValue in one second;
    /// PackageEventDirectionEnd then tells the UI the move is over.
    /// </summary>
    public void PackageEventMoveDirectionStart(EventDataDesc Data)
    {
        TargetAni.Play("Target_Idle_Ani");
        TargetObj.gameObject.SetActive(true);
        // Position is reset before the tween is built, since the new tween's from is read from the
        // current position.
        TargetSpr.transform.localPosition = StartValue.transform.localPosition;
        TweenPosition Pos = TargetSpr.gameObject.GetComponent<TweenPosition>();
        if (Pos != null)
        {
            Pos.enabled = false;
            GameObject.Destroy(Pos);
        }
        Pos = TargetSpr.gameObject.AddComponent<TweenPosition>();
        Pos.from = TargetSpr.transform.localPosition;
        Pos.to = EndValue.transform.localPosition;
        Pos.duration = 1.0f;
        Pos.ignoreTimeScale = false;
        Pos.onFinished.Add(new EventDelegate(PackageEventDirectionEnd));
    }

    public void PackageEventDirectionEnd()
    {
        InGameUIGroups.OnActiveEventDirectionEnd();
    }

    public void DirectionEndEvent()
    {
        // Acts only in the intro state, and the state changes below, so later calls do nothing.
        if (Singleton<GameManager>.Instance.CurGameState.Equals(SharedData.STATE_QUILT.STATE_INTRO))
        {
            InGameUIGroups.EventUIShow(false);
            InGameUIGroups.StoryUILabel("이불 밖으로 나갈거니?");
            InGameUIGroups.GroupNextShow(true);
            // From here PreStartPackageDirectionEnd shows group 1's list and advances to
            // STATE_MOVE_AM.
            Singleton<GameManager>.Instance.CurGameState = SharedData.STATE_QUILT.STATE_HOME_AM;
        }
    }

    private void OnEventSelectEvent(int SpendTime)
    {

    }

    private void OnChangeStateEvent(int SpendTime)
    {
    }

    /// <summary>
    /// Hides the comment panel as part of the first setup in Start.
    /// </summary>
    void WakeStateData()
    {
        InitDirectionState(false);
        GroupDataDesc Data = null;

        Data = Singleton<GameManager>.Instance.GroupTableManager.GetGroupDataDesc(1);
    }

    void PreDirectionStart()
    {
        // States without a case keep the current background; STATE_HOME_AM and STATE_MOVE_PM
        // scroll the street material, while STATE_COMPANY_AM hides the scene-change object and
        // stops the scroll.
        switch(Singleton<GameManager>.Instance.CurGameState)
        {
            case SharedData.STATE_QUILT.STATE_HOME_AM:
                BG_Value.ChangeTex(StreetMat);
                BG_Value.StopAni = false;
                BG_Value.enabled = true;
                break;
            case SharedData.STATE_QUILT.STATE_MOVE_AM:
                ChangeSceneTargetObj.transform.localPosition = new Vector3(-1.583f, -0.198f, -0.15f);
                ChangeSceneTargetObj.transform.localScale = new Vector3(2f, 2f, 2f);
                break;
            case SharedData.STATE_QUILT.STATE_COMPANY_AM:
                ChangeSceneTargetObj.gameObject.SetActive(false);
                BG_Value.ChangeTex(CompanyTex);
                BG_Value.enabled = false;
                break;
            case SharedData.STATE_QUILT.STATE_MOVE_PM:
                BG_Value.ChangeTex(StreetMat);
                BG_Value.StopAni = false;
                BG_Value.enabled = true;
                break;
        }
        
        PlayerSpr.gameObject.SetActive(true);

        // The group always starts from GroupStartValue, then the old tween is replaced and a new
        // one moves it to EndValue in one second.
        GroupObj.transform.localPosition = GroupStartValue.transform.localPosition;
        TweenPosition Pos = GroupObj.GetComponent<TweenPosition>();
        if (Pos != null)
        {
            Pos.enabled = false;
            GameObject.Destroy(Pos);
        }
        Pos = GroupObj.AddComponent<TweenPosition>();
        Pos.from = GroupObj.transform.localPosition;
        Pos.to = EndValue.transform.localPosition;
        Pos.duration = 1.0f;
        Pos.ignoreTimeScale = false;
        // PreDirectionEnd has an empty body, so the step ends with this move.
        Pos.onFinished.Add(new EventDelegate(PreDirectionEnd));
    }

    /// <summary>
    /// Shared restart of a step: hide the comment panel, then run the state's background change and
    /// group move.
    /// </summary>
    private void OnNextStartEvent()
    {
        InitDirectionState(false);
        PreDirectionStart();
    }

    private void PreDirectionEnd()
    {
    }

    void PreStartPackageDirectionEnd()
    {
        GroupDataDesc Data = null;

        InitDirectionState(true);

        // The label is cleared first, so states other than STATE_HOME_AM show no story text.
        InGameUIGroups.StoryUILabel(string.Empty);

        // Group ids follow the state: STATE_HOME_AM 1, STATE_COMPANY_AM 2, STATE_LUNCH 3,
        // STATE_COMPANY_PM 4, STATE_MOVE_PM 5; any other state shows no list.
        switch(Singleton<GameManager>.Instance.CurGameState)
        {
            case SharedData.STATE_QUILT.STATE_HOME_AM:
                Data = Singleton<GameManager>.Instance.GroupTableManager.GetGroupDataDesc(1);

                InGameUIGroups.StoryUILabel("뭘 타고 갈까?");

                InGameUIGroups.EventRefreshList(Data.PackageList, true);

                InGameUIGroups.EventUIShow(true);

                // Only this case advances the state, so the next PreDirectionStart takes the
                // STATE_MOVE_AM branch.
                Singleton<GameManager>.Instance.CurGameState = SharedData.STATE_QUILT.STATE_MOVE_AM;
                break;
            case SharedData.STATE_QUILT.STATE_COMPANY_AM:
                Data = Singleton<GameManager>.Instance.GroupTableManager.GetGroupDataDesc(2);

                InGameUIGroups.EventRefreshList(Data.PackageList, true);

                InGameUIGroups.EventUIShow(true);
                break;
            case SharedData.STATE_QUILT.STATE_LUNCH:
                Data = Singleton<GameManager>.Instance.GroupTableManager.GetGroupDataDesc(3);

                InGameUIGroups.EventRefreshList(Data.PackageList, true);

                InGameUIGroups.EventUIShow(true);

                break;
            case SharedData.STATE_QUILT.STATE_COMPANY_PM:
                Data = Singleton<GameManager>.Instance.GroupTableManager.GetGroupDataDesc(4);

                InGameUIGroups.EventRefreshList(Data.PackageList, true);

                InGameUIGroups.EventUIShow(true);

                break;
            case SharedData.STATE_QUILT.STATE_MOVE_PM:
                Data = Singleton<GameManager>.Instance.GroupTableManager.GetGroupDataDesc(5);

                InGameUIGroups.EventRefreshList(Data.PackageList, true);

                InGameUIGroups.EventUIShow(true);
                break;
        }
    }
}
