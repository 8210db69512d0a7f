// Stand-in for NGUI's UIBasicSprite (not rebuilt): a widget with a fill amount (0..1).
using UnityEngine;

public abstract class UIBasicSprite : UIWidget
{
    float mFillAmount = 1f;

    public float fillAmount
    {
        get { return mFillAmount; }
        set { mFillAmount = value < 0f ? 0f : (value > 1f ? 1f : value); }
    }
}
