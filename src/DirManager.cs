/*
 * Runs story directions: each direction is a Dir_Data object, loaded once from a Resources prefab
 * by its id, cached in DirectionList and shown one at a time as DirectionData. DirectionStart(int,
 * ...) picks or loads a direction and gives it its target and player; the parameterless
 * DirectionStart then runs it and switches the play state. Most events of the current Dir_Data are
 * relayed through this manager's own events, so listeners subscribe here rather than to each
 * direction. Result queries read the current direction using the slot saved by SaveSelectSlot.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class DirManager : MonoBehaviour
{
    /// <summary>
    /// The direction currently shown and queried; calls that read it need DirectionStart(int, ...)
    /// or a scene-assigned value first.
    /// </summary>
    public Dir_Data DirectionData;


    public int DirecitonMaxCount;

    public event OnListStringEvent OnSelectCommentEvent;
    public event OnStringEvent OnStartCommentEvent;
    public event OnVoidEvent OnDirDataEvent;
    public event OnIntEvent OnSprNumberEvent;
    
    /// <summary>
    /// 1-based choice slot from SaveSelectSlot; 0 means no choice, and the result lookups read
    /// SelectDataList at SelectSlot - 1.
    /// </summary>
    protected int SelectSlot;
    protected GameObject StaticObj;

    protected GameObject MainBG_Sound;
    protected GameObject SubBG_Sound;

    /// <summary>
    /// Instantiated directions keyed by direction id, so DirectionStart loads and subscribes to
    /// each prefab at most once.
    /// </summary>
    public Dictionary<int, Dir_Data> DirectionList = new Dictionary<int, Dir_Data>();

    /// <summary>
    /// Handlers are added with +=, so each call adds one more subscription to the same direction.
    /// </summary>
    public void InitDirManagerData()
    {
        if (SubBG_Sound != null)
        {
            SubBG_Sound.SetActive(false);
        }
        // The scene's own direction gets the handlers a loaded prefab gets in DirectionStart.
        if (DirectionData != null)
        {
            DirectionData.OnDirectionEndEvent += new Dir_Data.OnVoidEvent(OnDirectionEnd);
            DirectionData.OnSelectCommentEvent += new Dir_Data.OnListStringEvent(OnSelectComment);
            DirectionData.OnStartCommentEvent += new Dir_Data.OnStringEvent(OnStartComment);
            DirectionData.OnDirDataEndEvent += new Dir_Data.OnVoidEvent(OnDirDataEnd);
            DirectionData.OnCharSprNumberEvent += new Dir_Data.OnIntEvent(OnCharSprNumber);
        }
    }

    public void BG_Show(bool show = false)
    {

    }

    public void MainBG_SoundShow(bool show = false)
    {
    }

    public void DirectionStart(int CurDir, SequenceList Target, SequenceList Player = null)
    {
        // Hides every cached direction before the chosen one is shown; skipped while no direction
        // has been set.
        if (DirectionData != null)
            DirectionListClear();

        MainBG_SoundShow(true);
        
        Dir_Data Temp = null;
        Dir_Data Cur = null;
        
        // A cached direction only gets its target and player refreshed, since its handlers were
        // attached when it was first loaded.
        DirectionList.TryGetValue(CurDir, out Temp);
        if (Temp != null)
        {
            DirectionData = Temp;
            DirectionData.SetTarget(Target);
            DirectionData.SetPlayer(Player);
            Cur = DirectionData;
        }
        else
        {
            // Example: CurDir 3 loads PrefabData/[DIR_DATA_GROUP]/[DIR_3ST_GROUP].
            string DirName = string.Format("[DIR_{0}ST_GROUP]", CurDir);
            GameObject TempObj = Resources.Load("PrefabData/[DIR_DATA_GROUP]/" + DirName) as GameObject;
            if (TempObj != null)
            {
                GameObject NewDir = GameObject.Instantiate(TempObj);

                Dir_Data DirData = NewDir.GetComponent<Dir_Data>();
                DirectionData = DirData;
                Cur = DirectionData;
                Cur.EventID = CurDir;
                
                // Handlers are attached only on this first-load path, so reusing a cache entry
                // does not subscribe it again.
                Cur.OnDirectionEndEvent += new Dir_Data.OnVoidEvent(OnDirectionEnd);
                Cur.OnSelectCommentEvent += new Dir_Data.OnListStringEvent(OnSelectComment);
                Cur.OnStartCommentEvent += new Dir_Data.OnStringEvent(OnStartComment);
                Cur.OnDirDataEndEvent += new Dir_Data.OnVoidEvent(OnDirDataEnd);
                Cur.OnCharSprNumberEvent += new Dir_Data.OnIntEvent(OnCharSprNumber);

                DirectionData.SetTarget(Target);
                DirectionData.SetPlayer(Player);
                // Cached under CurDir so the next call for this id takes the TryGetValue branch.
                DirectionList.Add(CurDir, DirData);
            }
        }
        // The chosen direction is activated after DirectionListClear hid the others.
        Cur.gameObject.SetActive(true);
    }

    public void CurDirStartStringDataInit(int DirID)
    {
        DirectionData.StartDirStringData(DirID);
    }

    public void CurDirResultStringDataInit(int DirID)
    {
        DirectionData.ResultDirStringData(DirID);
    }

    /// <summary>
    /// Second step after DirectionStart(int, ...), which must already have set DirectionData.
    /// </summary>
    public void DirectionStart()
    {
        DirectionData.DirectionStart();
        Singleton<GameManager>.Instance.CurPlayState = SharedData.GAME_STATE.DIRECTION_GAME;
    }

    public void SaveSelectSlot(int Slot)
    {
        SelectSlot = Slot;
    }

    public int GetCurDirIndex()
    {
        // Slot 0 means no choice yet and maps to index 0; slot n reads entry n - 1, so slot 1
        // returns SelectDataList[0].ResultIndex.
        if (SelectSlot == 0)
        {
            return 0;
        }
        return DirectionData.SelectDataList[SelectSlot - 1].ResultIndex;
    }

    public void OnCharSprNumber(int Number)
    {
        if (OnSprNumberEvent != null)
        {
            OnSprNumberEvent(Number);
        }
    }

    public int GetResultAni()
    {
        return 2;
    }

    /// <summary>
    /// Reads the direction-wide ResultComment, while the parameterless overload reads the comment
    /// of the chosen slot's select entry.
    /// </summary>
    public void GetResultInfo(ref string ResultComment)
    {
        ResultComment = DirectionData.ResultComment;
    }

    /// <summary>
    /// Needs SelectSlot of at least 1, as set by SaveSelectSlot.
    /// </summary>
    public string GetResultInfo()
    {
        return DirectionData.SelectDataList[SelectSlot - 1].ResultComment;
    }

    public Dir_Data.ResultData GetDirResultData()
    {
        return DirectionData.GetResultData();
    }

    /// <summary>
    /// Passes the 0-based index of the saved slot.
    /// </summary>
    public void ResultTargetAni()
    {
        DirectionData.SetResultTargetAni(SelectSlot - 1);
    }

    public void ActiveSelectList()
    {
        DirectionData.SelectListActive();
    }

    /// <summary>
    /// Waits Time seconds of scaled time, then runs NextState when one is given.
    /// </summary>
    IEnumerator ChangeSceneDelay(Action NextState,float Time = 1f)
    {
        yield return new WaitForSeconds(Time);
        if (NextState != null)
            NextState();
    }

    public void TalkAniChange()
    {
        DirectionData.ChangAniDir();
    }

    public Dir_Data.DirStringData GetStartString()
    {
        return DirectionData.GetCurStartDirString();
    }
    public Dir_Data.DirStringData GetResulttString()
    {
        return DirectionData.GetCurResultDirString();
    }

    /// <summary>
    /// Relays the direction's data-end event to OnDirDataEvent listeners; with no listeners only
    /// the background sound call runs.
    /// </summary>
    private void OnDirDataEnd()
    {
        MainBG_SoundShow(true);
        if (OnDirDataEvent != null)
        {
            OnDirDataEvent();
        }
    }

    /// <summary>
    /// Direction end is handled here and not relayed to any event of this manager.
    /// </summary>
    private void OnDirectionEnd()
    {
        MainBG_SoundShow(false);
    }

    private void OnStartComment(string STR)
    {
        if (OnStartCommentEvent != null)
        {
            OnStartCommentEvent(STR);
        }
    }

    private void OnSelectComment(List<Dir_Data.SelectData> List)
    {
        if (OnSelectCommentEvent != null)
        {
            OnSelectCommentEvent(List);
        }
    }

    /// <summary>
    /// Only deactivates; entries stay cached and are reused by DirectionStart.
    /// </summary>
    public void DirectionListClear()
    {
        foreach (KeyValuePair<int, Dir_Data> DirData in DirectionList)
        {
            DirData.Value.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Reactivates the current direction object, for example after DirectionListClear hid it.
    /// </summary>
    public void CharActive()
    {
        DirectionData.gameObject.SetActive(true);
    }

    /// <summary>
    /// Delegate types of the relayed events, with the same signatures as the Dir_Data handlers
    /// subscribed above.
    /// </summary>
    public delegate void OnListStringEvent(List<Dir_Data.SelectData> List);
    public delegate void OnStringEvent(string STR);
    public delegate void OnVoidEvent();
    public delegate void OnIntEvent(int Number);
}
