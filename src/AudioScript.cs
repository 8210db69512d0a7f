/*
 * Removes its game object as soon as its AudioSource is no longer playing.
 */
using UnityEngine;

public class AudioScript : MonoBehaviour
{
    void Start()
    {

    }

    void Update()
    {
        if (GetComponent<AudioSource>() == null)
            return;
        if (GetComponent<AudioSource>().isPlaying == false)
            Destroy(this.gameObject);
    }
}
