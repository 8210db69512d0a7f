// Stand-in for NGUI's TweenPosition (not rebuilt): tweens the transform's localPosition.
using UnityEngine;

public class TweenPosition : UITweener
{
    public Vector3 from;
    public Vector3 to;

    protected override void Apply(float factor)
    {
        transform.localPosition = Lerp(from, to, factor);
    }
}
