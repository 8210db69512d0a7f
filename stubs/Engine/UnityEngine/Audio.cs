// Stand-in for UnityEngine's AudioClip and AudioSource (engine not rebuilt): they hold values and play nothing.
namespace UnityEngine
{
    public enum AudioRolloffMode { Logarithmic = 0, Linear = 1, Custom = 2 }

    public class AudioClip : Object
    {
        public float length { get; internal set; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool loop;
        public float maxDistance = 500f;
        public AudioRolloffMode rolloffMode = AudioRolloffMode.Logarithmic;
        public bool ignoreListenerVolume;
        public bool playOnAwake = true;
        public bool mute;

        bool m_Playing;
        float m_StartTime;

        // Playing from Play() until the clip's length has passed in simulated time (always, when looping).
        public bool isPlaying
        {
            get { return m_Playing && clip != null && (loop || Time.time - m_StartTime <= clip.length); }
        }

        public void Play()
        {
            m_Playing = clip != null;
            m_StartTime = Time.time;
        }

        public void Stop() { m_Playing = false; }
        public void Pause() { m_Playing = false; }
    }
}
