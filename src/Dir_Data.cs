/*
 * Drives one scripted conversation. It builds lists of dialogue lines from the direction and
 * balloon tables in GameManager, for a start phase and a result phase. Working copies of both
 * lists act as queues, and ChangAniDir takes one line at a time from them, switching the NPC and
 * player SequenceList animations and emotion sprites. SetTarget and SetPlayer supply those two
 * SequenceLists. StartDirStringData, ResultDirStringData or InitData fill the queues. Listeners
 * learn of the choice list and of the end of the sequence through the events.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class Dir_Data : MonoBehaviour
{
    [Serializable]
    public class ResultData
    {
        public SharedData.ResultType Type;
        public int HP;
        public int Stress;
        public int Lucky;
        public int Money;

        public int PastHP;
        public int PastStress;
    }

    /// <summary>
    /// One selectable choice; SelectListActive hands the whole SelectDataList to listeners at once.
    /// </summary>
    [Serializable]
    public class SelectData
    {
        public string SelectString;
        public int ResultIndex;
        public int ResultSprAni;
        public int ResultCharInfo;
        public string ResultComment;
        public int TargetListID;
        public int PackageID;
    }

    /// <summary>
    /// One dialogue line. An emotion sprite name of "0" means ChangAniDir leaves that character's
    /// emotion bone unchanged.
    /// </summary>
    [Serializable]
    public class DirStringData
    {
        public bool Target;
        public int PC_AniID;
        public int NPC_AniID;
        public string PC_EmotSprName;
        public string NPC_EmotSprName;
        public string StringValue;
    }

    public int EventID;
    public int PackageID;
    public bool bStart;

    /// <summary>
    /// Both may stay null; ChangAniDir skips whichever side has no SequenceList.
    /// </summary>
    protected SequenceList TargetSpr;
    protected SequenceList PlayerSpr;
    public string StartComment;
   
    public List<SelectData> SelectDataList;
    public List<DirStringData> StartDirString;
    public List<DirStringData> ResultDirString;

    /// <summary>
    /// Queues consumed from the front by ChangAniDir. They hold the same DirStringData references
    /// as the public lists, so consuming a queue never alters StartDirString or ResultDirString.
    /// </summary>
    protected List<DirStringData> CloneStartDirString = new List<DirStringData>();
    protected List<DirStringData> CloneResultDirString = new List<DirStringData>();


    public string ResultComment;
    public ResultData ResultList;

    public List<GameObject> DirectionList;
  
    //--------------------EVENT---------------------////
    public delegate void OnIntEvent(int Number);
    public event OnIntEvent OnCharSprNumberEvent;

    public delegate void OnVoidEvent();
    public event OnVoidEvent OnDirDataEndEvent;
    public event OnVoidEvent OnDirectionEndEvent;

    public delegate void OnListStringEvent(List<SelectData> List);
    public event OnListStringEvent OnSelectCommentEvent;

    public delegate void OnStringEvent(string STR);
    public event OnStringEvent OnStartCommentEvent;
    //--------------------EVENT---------------------////

    // Use this for initialization
    public void Start()
    {
       
    }

    /// <summary>
    /// Duplicates Obj's parent under the grandparent at the same local position and hides the
    /// original parent. It returns the child of the copy that has Obj's name, so the caller works
    /// on the copy. The local position is set after parenting, because assigning transform.parent
    /// keeps the world position.
    /// </summary>
    Transform CloneEffectData(GameObject Obj)
    {

        Vector3 EffectPos = Obj.transform.parent.transform.localPosition;
        GameObject Clone = Instantiate(Obj.transform.parent.gameObject, Vector3.zero, Quaternion.identity) as GameObject;
        

        Clone.transform.parent = Obj.transform.parent.parent;
        Clone.transform.localPosition = EffectPos;
        Clone.gameObject.SetActive(true);
        
        Obj.transform.parent.gameObject.SetActive(false);
        return GameManager.FindTransform(Clone.transform, Obj.name);
    }

    /// <summary>
    /// Refills both queues from the public lists without reading the tables again, so the same
    /// conversation can be played once more.
    /// </summary>
    public void InitData()
    {
        CloneResultDirString.Clear();
        CloneStartDirString.Clear();

        foreach (DirStringData StringData in StartDirString)
            CloneStartDirString.Add(StringData);

        foreach (DirStringData StringData in ResultDirString)
            CloneResultDirString.Add(StringData);

        bStart = false;

    }

    /// <summary>
    /// Rebuilds the start list from the direction entry DirID, one line per scene id. Both lists
    /// are cleared before the lookup, so an unknown DirID leaves them empty. Scenes with no balloon
    /// entry are skipped.
    /// </summary>
    public void StartDirStringData(int DirID)
    {
        StartDirString.Clear();
        CloneStartDirString.Clear();

        DirDataDesc DirData = Singleton<GameManager>.Instance.DirDataManager.GetDirDataDesc(DirID);

        if (DirData == null)
            return;

        for (int i = 0; i < DirData.SceneList.Count; i++)
        {
            BalloonDataDesc BalloonData = Singleton<GameManager>.Instance.BalloonManager.GetBalloonDataDesc(DirData.SceneList[i]);

            if (BalloonData == null)
                continue;

            DirStringData DirSTR = new DirStringData();


            // Only a balloon Target of 2 sets the flag; every other value keeps the default false.
            if (BalloonData.Target == 2)
                DirSTR.Target = true;
           
            DirSTR.PC_AniID = BalloonData.Pc_AniID;
            DirSTR.NPC_AniID = BalloonData.Npc_AniID;

            DirSTR.PC_EmotSprName = BalloonData.Pc_Emoti;
            DirSTR.NPC_EmotSprName = BalloonData.Npc_Emoti;

            DirSTR.StringValue = BalloonData.Comment;

            StartDirString.Add(DirSTR);
        }

        foreach (DirStringData StringData in StartDirString)
            CloneStartDirString.Add(StringData);

        bStart = false;

    }


    /// <summary>
    /// Same build as StartDirStringData but for the result list, and it leaves bStart untouched.
    /// </summary>
    public void ResultDirStringData(int DirID)
    {
        ResultDirString.Clear();
        CloneResultDirString.Clear();

        DirDataDesc DirData = Singleton<GameManager>.Instance.DirDataManager.GetDirDataDesc(DirID);

        if (DirData == null)
            return;

        for (int i = 0; i < DirData.SceneList.Count; i++)
        {
            BalloonDataDesc BalloonData = Singleton<GameManager>.Instance.BalloonManager.GetBalloonDataDesc(DirData.SceneList[i]);

            if (BalloonData == null)
                continue;

            DirStringData DirSTR = new DirStringData();
            if (BalloonData.Target == 2)
                DirSTR.Target = true;

            DirSTR.PC_AniID = BalloonData.Pc_AniID;
            DirSTR.NPC_AniID = BalloonData.Npc_AniID;

            DirSTR.PC_EmotSprName = BalloonData.Pc_Emoti;
            DirSTR.NPC_EmotSprName = BalloonData.Npc_Emoti;
            
            DirSTR.StringValue = BalloonData.Comment;

            ResultDirString.Add(DirSTR);
        }

        foreach (DirStringData StringData in ResultDirString)
            CloneResultDirString.Add(StringData);

    }


    public void SetTarget(SequenceList Target)
    {
        TargetSpr = Target;
    }

    public void SetPlayer(SequenceList Target)
    {
        PlayerSpr = Target;
    }

    public void SetResultTargetAni(int DirID)
    {
    }

    public void ServerDataSelectComment(string Notice)
    {
        
    }

    public ResultData GetResultData()
    {
        return ResultList;
    }

    void DirectionListDisEnable()
    {
        foreach (GameObject Obj in DirectionList)
        {
            // Null entries in the list are skipped.
            if(Obj != null) 
            Obj.SetActive(false);

        }
    }

    /// <summary>
    /// Takes the next line and applies it to both characters. With 2 start lines and 3 result
    /// lines, the first two calls use start lines and the next three use result lines; later calls
    /// return at once.
    /// </summary>
    public void ChangAniDir()
    {
        DirStringData Data = null;

        if (CloneStartDirString.Count == 0 && CloneResultDirString.Count == 0)
            return;

        // The start queue is drained before the result queue.
        if (CloneStartDirString.Count == 0)
        {
           Data  = CloneResultDirString[0];
           CloneResultDirString.Remove(Data);
        }
        else
        {
            Data  = CloneStartDirString[0];
            CloneStartDirString.Remove(Data);
        }

        if (Data == null)
            return;


        // SetSequenceAni returns null when that animation is already playing or the id is out of
        // range, so an emotion sprite is set only when the animation really changes.
        SequenceData Change = TargetSpr == null ? null : TargetSpr.SetSequenceAni(Data.NPC_AniID, false);
        // Emotion names must not be null, since Equals is called on them.
        if (Change != null && Data.NPC_EmotSprName.Equals("0") == false)
            Change.SetChangeSpr(SharedData.BONE_TYPE.EMOTI, Data.NPC_EmotSprName);

        Change = PlayerSpr == null ? null : PlayerSpr.SetSequenceAni(Data.PC_AniID, false);
        if (Change != null && Data.PC_EmotSprName.Equals("0") == false)
            Change.SetChangeSpr(SharedData.BONE_TYPE.EMOTI, Data.PC_EmotSprName);
    }

    void OnCommentEnd()
    {
    }

    public void CharActive()
    {

        // Needs DirectionList to hold at least three entries.
        DirectionList[2].gameObject.SetActive(true);

       
    }

    public void SelectListActive()
    {

        if (OnSelectCommentEvent != null)
            OnSelectCommentEvent.Invoke(SelectDataList);
    }

    public void DirectionStart()
    {
    }


    void EmotiTweenEndEvent()
    {
    }


    /// <summary>
    /// Destroys the parent of the finished effect object. It then hides entry 5 and every other
    /// entry, and raises OnDirDataEndEvent, so DirectionList needs at least six entries.
    /// </summary>
    void OnResultEffectEndEvent(GameObject Obj)
    {
        if (Obj != null)
        {
            Destroy(Obj.transform.parent.gameObject);

        }

        DirectionList[5].SetActive(false);

        DirectionListDisEnable();

       
        if (OnDirDataEndEvent != null)
            OnDirDataEndEvent.Invoke();
    }

    void OnEffectEndEvent(GameObject Obj)
    {


        if (Obj != null)
        {
            Destroy(Obj.transform.parent.gameObject);

        }

    }

    /// <summary>
    /// Coroutine that waits Time seconds (default 1) before running NextState; a null action just
    /// ends it.
    /// </summary>
    IEnumerator ChangeSceneDelay(Action NextState, float Time = 1.0f)
    {
        // 1초동안 대기
        yield return new WaitForSeconds(Time);

        if (NextState != null)
            NextState.Invoke();
    }

    /// <summary>
    /// Looks at the next start line without removing it; returns null when the queue is empty.
    /// </summary>
    public DirStringData GetCurStartDirString()
    {

        if (CloneStartDirString.Count == 0)
            return null;

        return CloneStartDirString[0];
    }

    /// <summary>
    /// Same look-ahead for the result queue.
    /// </summary>
    public DirStringData GetCurResultDirString()
    {
        if (CloneResultDirString.Count == 0)
            return null;

        return CloneResultDirString[0];
    }

    // Update is called once per frame
    public void Update()
    {
      
    }
}
