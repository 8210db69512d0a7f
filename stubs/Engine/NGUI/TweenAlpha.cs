// Stand-in for NGUI's TweenAlpha (not rebuilt): tweens the alpha of the UIRect (widget or panel) on its GameObject.
using UnityEngine;

public class TweenAlpha : UITweener
{
    public float from = 1f;
    public float to = 1f;

    protected override void Apply(float factor)
    {
        UIRect rect = GetComponent<UIRect>();
        if (rect == null) rect = GetComponentInChildren<UIRect>();
        if (rect != null) rect.alpha = Lerp(from, to, factor);
    }
}
