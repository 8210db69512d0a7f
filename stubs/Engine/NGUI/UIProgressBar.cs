// Stand-in for NGUI's UIProgressBar (not rebuilt): holds its value (0..1).
using UnityEngine;

public class UIProgressBar : MonoBehaviour
{
    float mValue;

    public float value
    {
        get { return mValue; }
        set { mValue = value < 0f ? 0f : (value > 1f ? 1f : value); }
    }
}
