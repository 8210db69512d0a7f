/*
 * Holds all animation objects of one character and keeps exactly one active at a time, playing
 * each animation's sound. It also sets the name label and attaches a shared character effect.
 * Update lets AniID drive the animation when RealTimeAni is on.
 */
using UnityEngine;
using System.Collections.Generic;

public class SequenceList : MonoBehaviour
{
    public string NameID;
    public List<SequenceData> SequnceIDList;

    public bool RealTimeAni;
    public int AniID;

    public UILabel UserNameLabel;
    /// <summary>
    /// Starts at -1 so the first SetSequenceAni call never matches the current id.
    /// </summary>
    protected int CurAniID = -1;
 
    public GameObject EffectParent;

    protected AudioSource LoopAudio;

    /// <summary>
    /// Only one character effect exists at a time, kept in GameManager.CharEffectObj. The old one
    /// is destroyed first, even when the new prefab fails to load. The new one is parented under
    /// EffectParent and reset to unit scale and zero position there.
    /// </summary>
    public void AddCharEffect(string Name)
    {

        if (Singleton<GameManager>.Instance.CharEffectObj != null)
        {
            Destroy(Singleton<GameManager>.Instance.CharEffectObj);
            Singleton<GameManager>.Instance.CharEffectObj = null;
        }



        GameObject Find_Obj = Resources.Load("PrefabData/[EFFECT_GROUP]/" + Name) as GameObject;

        if (Find_Obj != null)
        {
            GameObject Clone_Obj = Instantiate(Find_Obj);
            Clone_Obj.transform.localScale = Vector3.one;
            Clone_Obj.transform.localPosition = Vector3.zero;

            Singleton<GameManager>.Instance.CharEffectObj = Clone_Obj;
        }
        else
            return;

        Singleton<GameManager>.Instance.CharEffectObj.transform.parent = EffectParent.transform;
        Singleton<GameManager>.Instance.CharEffectObj.transform.localScale = Vector3.one;
        Singleton<GameManager>.Instance.CharEffectObj.transform.localPosition = Vector3.zero;


    }

    public void NpcName(string Name)
    {
        if (UserNameLabel != null)
            UIHelper.SetLabelText(UserNameLabel, Name);
    }

    /// <summary>
    /// Returns the newly active SequenceData, or null when nothing changed. A repeated index
    /// returns null with no sound replayed. An out-of-range index is logged: with 3 entries, index
    /// 3 fails because 3 &gt; 2.
    /// </summary>
    public SequenceData SetSequenceAni(int index, bool EmotiHide = false)
    {
        if (CurAniID == index)
            return null;

        if (index < 0 || index > SequnceIDList.Count - 1)
        {
            Debug.Log("NpcName = "+NameID + "ErrorANIID = "+index);
            return null;
        }


        foreach (SequenceData Seq in SequnceIDList)
            Seq.gameObject.SetActive(false);

        // Stops the previous looping sound before a new animation starts; one-shot sounds are not
        // tracked.
        if(LoopAudio != null)
        Destroy(LoopAudio);

        SequenceData Data = SequnceIDList[index];

        // At this point every animation is already hidden, and CurAniID keeps its old value.
        if (Data == null)
            return null;

        // SoundName must not be null; an empty name means no sound. Only looping sounds are kept
        // in LoopAudio.
        if(Data.SoundName.Equals(string.Empty) == false)
        {
            if (Data.SoundLoop)
                LoopAudio = Singleton<GameManager>.Instance.GameSoundManager.EffSoundPlay(Data.SoundName, true, 0.9f);
            else
                Singleton<GameManager>.Instance.GameSoundManager.EffSoundPlay(Data.SoundName, 0.9f);
        }
        
        
        
        Data.gameObject.SetActive(true);

        if (EmotiHide)
        {
            // Needs this animation's BoneList to reach the EMOTI index.
            Data.BoneList[(int)SharedData.BONE_TYPE.EMOTI].gameObject.SetActive(false);
        }

        CurAniID = index;
        return Data;

    }

    /// <summary>
    /// Plays AniID when it differs from the current one. An out-of-range AniID never updates
    /// CurAniID, so it is tried and logged every frame.
    /// </summary>
    public void Update()
    {
        if (RealTimeAni == false)
            return;

        if (CurAniID == AniID)
            return;

        SetSequenceAni(AniID);

    }


}
