// Stand-in for NGUI's TweenRotation (not rebuilt): tweens the transform's local Euler angles.
using UnityEngine;

public class TweenRotation : UITweener
{
    public Vector3 from;
    public Vector3 to;

    protected override void Apply(float factor)
    {
        transform.localEulerAngles = Lerp(from, to, factor);
    }
}
