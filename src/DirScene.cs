/*
 * Runs one scene's direction sequence. After GameManager's startup coroutine finishes, InitScene
 * subscribes to DirManager and InGameUI events. Each handler then switches the player animation,
 * the UI panels, the scene effect or the camera follow. The flow is: start string, then camera
 * zoom-in, then the selection list, then slot choice, then the middle direction, then the result
 * animation. ChangeSceneDelay is the shared timer that spaces these steps, and the same Player,
 * InGameUIGroup and SceneDirManager references are used throughout.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DirScene : MonoBehaviour
{
    public DirManager SceneDirManager;
    public SprAniList Player;
    public GameObject SceneEffect;

    public InGameUI InGameUIGroup;

    public Light_Comp ChangeLight;

    public GameObject PathCamera;

    public delegate void OnVoidEvent();
    public event OnVoidEvent OnConnectedEvent;

    /// <summary>
    /// Each clip is handed to the game sound manager once, during InitScene.
    /// </summary>
    public List<AudioClip> CommonAudioClipList;
    
    // Use this for initialization: the scene is set up once the game manager has loaded the tables.
    void Start () {
        StartCoroutine(GameManager.InitCoroutine(InitScene));
    }

    /// <summary>
    /// Handlers are attached before InitDirManagerData runs, so any event the manager raises while
    /// it initialises already has a listener.
    /// </summary>
    void InitScene () {
        SceneDirManager.OnSelectCommentEvent += OnEventSelectString;
        SceneDirManager.OnStartCommentEvent += OnEventStartStriing;

        SceneDirManager.OnDirDataEvent += OnDirDataEnd;
        SceneDirManager.OnSprNumberEvent += OnCharSprNumber;
                
        InGameUIGroup.InitUIGroup();
        
        InGameUIGroup.OnDirSelectSlotEvent += OnDirSelectSlot;
        InGameUIGroup.OnNextDirEvent += OnNextEvent;
        InGameUIGroup.ResultDirectionEnd += OnResultDirectionEnd;

        InGameUIGroup.OnFadeInEndEvent += OnFadeOutEvent;

        foreach (AudioClip Audio in CommonAudioClipList)
        {
            GameManager.Instance.GameSoundManager.AddSoundSource(Audio);
        }

        SceneDirManager.InitDirManagerData();
        // Uses the default 3 second delay before the player switches to the Start animation.
        StartCoroutine(ChangeSceneDelay(
                       delegate ()
                       {
                           Player.SetAni((int)Dir_Char.Start);
                       }));
        
    }

    void OnCharSprNumber(int Number)
    {
        Player.SetAni(Number);
    }

    /// <summary>
    /// Waits Time seconds of scaled game time, then invokes NextState. A null action makes it a
    /// timed no-op. Nested calls add up their delays.
    /// </summary>
    IEnumerator ChangeSceneDelay(System.Action NextState, float Time = 3.0f)
    {
        yield return new WaitForSeconds(Time);

        if (NextState != null)
        {
            NextState();
        }
    }
        
    /// <summary>
    /// Runs when the UI reports a chosen slot. It fills STR through GetResultInfo, saves the slot,
    /// shows that text, hides the event group and turns the player's spot on.
    /// </summary>
    void OnDirSelectSlot(int Slot)
    {
        string STR = string.Empty;
        
        SceneDirManager.GetResultInfo(ref STR);
        SceneDirManager.SaveSelectSlot(Slot);        
        InGameUIGroup.CommentValueString(STR);
        InGameUIGroup.UIEvent_Group.gameObject.SetActive(false);
        
        Player.SetAni((int)Dir_Char.Select);

        InGameUIGroup.CommentValeShow(false);
        InGameUIGroup.SelectValueShow(true);
        
        Player.SpotActive(true);

        // Two seconds after the choice, the middle direction panel opens and the spot and
        // selection value are hidden again.
        StartCoroutine(ChangeSceneDelay(
                       delegate ()
                       {
                           SelectMiddleDirStart();
                       }, 2.0f));
        
    }

    void SelectMiddleDirStart()
    {
        InGameUIGroup.MiddleDirectionShow(true);
        InGameUIGroup.SelectValueShow(false);
        Player.SpotActive(false);
    }
        
    void OnEventSelectString(List<Dir_Data.SelectData> List)
    {
        if (null == List)
            return;

        InGameUIGroup.EventRefreshList(List);
    }

    /// <summary>
    /// Subscribed to the UI's OnFadeInEndEvent. It resets the player to Start, hides the effect and
    /// turns camera follow off with a 0.2 argument.
    /// </summary>
    void OnFadeOutEvent()
    {
        Player.SetAni((int)Dir_Char.Start);
        SceneEffect.SetActive(false);
        SceneDirManager.CharActive();

        Singleton<GameManager>.Instance.CameraFollow.FollowActive(false, 0.2f);
    }
    
    void OnResultDirectionEnd()
    {
        SceneDirManager.MainBG_SoundShow(true);
        
        // The delays are nested: the selection value hides 0.5 s after this call, and the result
        // animation starts 0.5 s after that, about 1.0 s in total.
        StartCoroutine(ChangeSceneDelay(
                       delegate ()
                       {
                           InGameUIGroup.SelectValueShow(false);
                           StartCoroutine(ChangeSceneDelay(
                                          delegate ()
                                          {
                                              SceneDirManager.ResultTargetAni();
                                              Player.SetAni(SceneDirManager.GetResultAni());
                                          }, 0.5f));

                       }, 0.5f));                
    }

    void OnDirDataEnd()
    {
        InGameUIGroup.UIResult_Group.ExitShow();
    }
    
    void ResultDirStatus()
    {
        // Copies the HP and Stress of the manager's result data into the user-state UI.
        Dir_Data.ResultData ResultData = SceneDirManager.GetDirResultData();
        InGameUIGroup.UIUserState_Group.SetUserHPValue(ResultData.HP);
        InGameUIGroup.UIUserState_Group.SetUserStressValue(ResultData.Stress);
    }

    void OnNextEvent()
    {
    }

    /// <summary>
    /// The comment box stays hidden here and is shown only when the camera zoom reports completion
    /// through ZoomInDirEndCallback.
    /// </summary>
    void OnEventStartStriing(string STR)
    {
        InGameUIGroup.CommentValeShow(false);
        InGameUIGroup.CommentValueString(STR);
        InGameUIGroup.UIGroup.TopTileSpr.gameObject.SetActive(false);
        SceneDirManager.DirectionListClear();

        Singleton<GameManager>.Instance.CameraFollow.FollowActive(true, 0, new EventDelegate(ZoomInDirEndCallback));
    }

    /// <summary>
    /// Runs after the zoom-in finishes. It turns the effect on, shows the comment and then
    /// activates the selection list.
    /// </summary>
    void ZoomInDirEndCallback()
    {
        SceneEffect.SetActive(true);
        InGameUIGroup.CommentValeShow(true);
        SceneDirManager.ActiveSelectList();
    }
}
