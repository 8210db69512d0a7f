/*
 * Switches between sprite animations on one object, either by list index with fixed sounds
 * (SetAni) or by player state with each SpriteData's own sound (SetAniSpr). A looping sound is
 * kept so the next switch can stop it. SpotActive shows or hides a separate spot sprite.
 */
using UnityEngine;
using System.Collections.Generic;

public class SprAniList : MonoBehaviour
{
    public List<SpriteRenderer> AniList;
    public SpriteRenderer Spot;

    public List<SpriteData> CurAniList;

    protected AudioSource LoopAudio;


    /// <summary>
    /// Hides every animation, stops the kept looping sound and plays the sound for the index. Index
    /// 2 and 4 loop, and 5 plays once. The index must lie within AniList; no range check is made.
    /// </summary>
    public void SetAni(int index)
    {
        foreach (SpriteRenderer Sprite in AniList)
            Sprite.gameObject.SetActive(false);

        if(LoopAudio != null)
            Destroy(LoopAudio);


        switch (index)
        {
            case 0:
                break;

            case 1:
                break;

            case 2:
                LoopAudio = Singleton<GameManager>.Instance.GameSoundManager.EffSoundPlay("13",true, 0.9f);
                break;

            case 3:
                break;

            case 4:
                LoopAudio = Singleton<GameManager>.Instance.GameSoundManager.EffSoundPlay("10", true, 0.5f);
                break;

            case 5:
                Singleton<GameManager>.Instance.GameSoundManager.EffSoundPlay("15", 0.9f);
                break;


        }

        AniList[index].gameObject.SetActive(true);
    }

    /// <summary>
    /// Shows the first SpriteData whose State equals State. When none matches, all stay hidden and
    /// no sound plays.
    /// </summary>
    public void SetAniSpr(SharedData.PLAYER_STATE State)
    {
        foreach (SpriteData Sprite in CurAniList)
            Sprite.gameObject.SetActive(false);

        if (LoopAudio != null)
            Destroy(LoopAudio);


        SpriteData Animation = CurAniList.Find(delegate(SpriteData temp) { return temp.State.Equals(State); });

        if (Animation == null)
            return;
  
        if (Animation.SoundName.Equals(string.Empty) == false)
        {
            // Both calls pass SoundLoop; the returned source is kept only in the looping case,
            // where a later switch has to destroy it.
            if (Animation.SoundLoop)
            LoopAudio = Singleton<GameManager>.Instance.GameSoundManager.EffSoundPlay(Animation.SoundName, Animation.SoundLoop, 0.9f);
            else
            Singleton<GameManager>.Instance.GameSoundManager.EffSoundPlay(Animation.SoundName, Animation.SoundLoop, 0.9f);


        }

        Animation.gameObject.SetActive(true);

    }

    public void SpotActive(bool show = false)
    {
        Spot.gameObject.SetActive(show);

        // A sound plays only when the spot is shown.
        if (show)
            Singleton<GameManager>.Instance.GameSoundManager.EffSoundPlay("1", 0.9f);


    }

    public void SelectSprActive(bool show = false)
    {
    }
}
