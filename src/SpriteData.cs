/*
 * One state animation for SprAniList.SetAniSpr: State selects it, and SoundName with SoundLoop set
 * its sound.
 */
using UnityEngine;

public class SpriteData : MonoBehaviour
{
    public string SoundName;
    public bool SoundLoop;

    public SharedData.PLAYER_STATE State;

}
