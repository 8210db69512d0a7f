/*
 * One animation frame of a character. Its BoneList is indexed by SharedData.BONE_TYPE cast to int,
 * and SetChangeSpr swaps and shows the sprite at that index.
 */
using UnityEngine;
using System.Collections.Generic;

public class SequenceData : MonoBehaviour
{
    public GameObject HeadGroup;

    public string SoundName;
    public bool SoundLoop;


    public List<UISprite> BoneList;

    protected TweenAlpha Alpha;

    // Use this for initialization
    public void Start()
    {
    }

    public void SetChangeSpr(SharedData.BONE_TYPE Type, string SprName)
    {


        // Does nothing on an empty list; otherwise the list must be long enough for the BONE_TYPE
        // index.
        if (BoneList.Count == 0)
            return;

        BoneList[(int)Type].spriteName = SprName;

        
        BoneList[(int)Type].gameObject.SetActive(true);

    }
}
