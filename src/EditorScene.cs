/*
 * Sets up a preview scene for a direction. It loads a player prefab and an NPC prefab from
 * Resources, passes both to DirManager to start a direction, and plays the table's start string
 * through the talk UI. Startup wiring happens only when the manager has no DirectionData yet. NPC
 * instances are pooled by id, so switching NPCs hides every pooled instance and then reuses one or
 * instantiates a new one. Each time the UI reports a string direction ended, the start string is
 * fetched again and either shown or the talk UI is hidden.
 */
using UnityEngine;
using System.Collections.Generic;


public class EditorScene : MonoBehaviour
{
    public DirManager SceneDirManager;

    public EditorUI GameUIGroups;
    public ViewScene GameViewGroups;

    public int NpcNumber = 0;
    public int DirTableID = 0;

    /// <summary>
    /// Serializable so Unity can serialize the four part indices; each one defaults to zero.
    /// </summary>
    [System.Serializable]
    public class PartData
    {
        public int Express = 0;
        public int Hair    = 0;
        public int Face    = 0;
        public int Body    = 0;
    }


    public int ExpressCount = 0;
    public int FaceCount    = 0;
    public int HairCount    = 0;
    public int BodyCount    = 0;
    

    protected SequenceList PlayerData = null;
    protected SequenceList NpcData = null;

    /// <summary>
    /// Keyed by NPC id. LoadNpcData adds an id only after a pool miss, so each prefab is
    /// instantiated at most once per id; nothing here removes entries.
    /// </summary>
    public Dictionary<int, SequenceList> ResourcePoolNpcList = new Dictionary<int, SequenceList>();


    void Start()
    {
        StartCoroutine(GameManager.InitCoroutine(delegate ()
        {
            // If the manager already holds DirectionData, no events are wired and DirStart never
            // runs.
            if (SceneDirManager.DirectionData != null)
                return;

            GameUIGroups.InitUIGroup();
            SceneDirManager.OnSelectCommentEvent += OnEventSelectString;
            GameUIGroups.OnDirSelectSlotEvent += OnDirSelectSlot;
            GameUIGroups.OnStringDirEndEvent += OnGroupStringDirEndEvent;
            GameUIGroups.OnTalkAniChangeEvent += OnTalkAniChangeEvent;

            SceneDirManager.InitDirManagerData();
            DirStart();
        }));
    }

    public void OnNpcGenerateEvent()
    {
    }

    void FaceNpcData(PartData New)
    {

    }
    
    void ExpressNpcData(PartData New)
    {
    }

    void HairNpcData(PartData New)
    {
    }

    void BodyNpcData(PartData New)
    {    
    }

    void SetNpcData(PartData New)
    {
        FaceNpcData(New);
    }
    
    void DummyNpcData()
    {
    }

    public void MakNpcData(int Number, GameObject PrefabObj, PartData Data)
    {
    }

    /// <summary>
    /// Player and NPC are loaded first because DirectionStart receives both. The direction object
    /// is then attached to the view, and the start string for DirTableID is prepared before it is
    /// read.
    /// </summary>
    void DirStart()
    {
        LoadCharData();
        LoadNpcData(NpcNumber);
        // NpcData stays null when no prefab exists for NpcNumber.
        if (null != NpcData)
            NpcData.gameObject.SetActive(true);

        SceneDirManager.DirectionStart(1, NpcData, PlayerData);

        LoadDir_Data();
        SceneDirManager.CurDirStartStringDataInit(DirTableID);

        Dir_Data.DirStringData StartData = SceneDirManager.GetStartString();
        // A null or empty start string hides the talk UI; otherwise the text and its target start
        // the home group.
        if (null == StartData)
        {
            GameUIGroups.UITalk_Group.TalkUIShow(false);
            return;
        }
        else if (StartData.StringValue.Equals(string.Empty))
        {
            GameUIGroups.UITalk_Group.TalkUIShow(false);
            return;        
        }
        else
            GameUIGroups.HomeGroupStart(StartData.StringValue, StartData.Target);
    }

    void LoadDir_Data()
    {
        if (null == SceneDirManager.DirectionData)
            return;

        GameViewGroups.AddDir_DataGroup(SceneDirManager.DirectionData.gameObject);
    }
    
    /// <summary>
    /// Destroys any previous player instance before loading. Rank is fixed at 1, so the path is
    /// "PrefabData/[CHAR_DATA]/[CHAR_RANK_1]".
    /// </summary>
    public void LoadCharData()
    {
        if (null != PlayerData)
            Destroy(PlayerData.gameObject);

        int Rank = 1;
        Object TempObject = Resources.Load("PrefabData/[CHAR_DATA]/[CHAR_RANK_" + Rank + "]") as GameObject;
        if (null != TempObject)
        {
            GameObject CloneObj = Instantiate(TempObject) as GameObject;
            CloneObj.transform.localScale = Vector3.one;
            CloneObj.transform.localPosition = Vector3.zero;

            GameViewGroups.AddPlayerGroup(CloneObj);
            PlayerData = CloneObj.GetComponent<SequenceList>();

            if (null == PlayerData)
                Debug.Log("Player No AniList !!");

            PlayerData.SetSequenceAni(SharedData.ANISTATE.IDLE);
        }
    }

    /// <summary>
    /// Deactivates every pooled NPC, so only the one DirStart activates ends up visible.
    /// </summary>
    void NpcResourcePoolAllHide()
    {
        foreach (KeyValuePair<int, SequenceList> Node in ResourcePoolNpcList)
        {
            Node.Value.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// On a pool hit, TryGetValue sets NpcData to the pooled instance, which is reset to IDLE but
    /// left inactive. On a miss, TryGetValue sets NpcData to null; for id 3 the prefab path is
    /// "PrefabData/[CHAR_DATA]/[NPC_3]".
    /// </summary>
    public void LoadNpcData(int npcid)
    {
        NpcResourcePoolAllHide();

        if (ResourcePoolNpcList.TryGetValue(npcid, out NpcData))
        {
            NpcData.SetSequenceAni(SharedData.ANISTATE.IDLE);
            return;
        }
        
        Object TempObject = Resources.Load("PrefabData/[CHAR_DATA]/[NPC_" + npcid + "]") as GameObject;
        if (null != TempObject)
        {
            GameObject CloneObj = Instantiate(TempObject) as GameObject;
            CloneObj.transform.localScale = Vector3.one;
            CloneObj.transform.localPosition = Vector3.zero;
            // NPC instances are turned 180 degrees about Y, unlike the player.
            CloneObj.transform.localEulerAngles = new Vector3(0, 180, 0);

            GameViewGroups.AddNpcGroup(CloneObj);
            NpcData = CloneObj.GetComponent<SequenceList>();
            if (null == NpcData)
                Debug.Log("NPC No AniList !!");

            NpcData.SetSequenceAni(SharedData.ANISTATE.IDLE);
            ResourcePoolNpcList.Add(npcid, NpcData);
        }
    }
    

    void OnDirSelectSlot(int Slot)
    {
    }

    public void OnTalkAniChangeEvent()
    {
        SceneDirManager.TalkAniChange();
    }

    /// <summary>
    /// Called when the UI finishes a string direction. It reads the manager's start string again
    /// and, as in DirStart, hides the talk UI on null or empty text.
    /// </summary>
    public void OnGroupStringDirEndEvent()
    {
        Dir_Data.DirStringData StartData = SceneDirManager.GetStartString();
        if (null == StartData)
        {
            GameUIGroups.UITalk_Group.TalkUIShow(false);
            return;
        }
        else if (StartData.StringValue.Equals(string.Empty))
        {
            GameUIGroups.UITalk_Group.TalkUIShow(false);
            return;
        }

        GameUIGroups.HomeGroupStart(StartData.StringValue, StartData.Target);
    }
    
    void OnEventSelectString(List<Dir_Data.SelectData> List)
    {
        // A null list is ignored and leaves the UI list unchanged.
        if (null == List)
            return;

        GameUIGroups.EventRefreshList(List);
    }
}
