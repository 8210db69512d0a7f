// Stand-in for NGUI's TweenScale (not rebuilt): tweens the transform's localScale.
using UnityEngine;

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one;
    public Vector3 to = Vector3.one;

    protected override void Apply(float factor)
    {
        transform.localScale = Lerp(from, to, factor);
    }
}
