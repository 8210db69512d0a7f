// Stand-in for NGUI's TweenOrthoSize (not rebuilt): tweens orthographicSize of the Camera on its GameObject.
using UnityEngine;

public class TweenOrthoSize : UITweener
{
    public float from = 1f;
    public float to = 1f;

    protected override void Apply(float factor)
    {
        Camera cam = GetComponent<Camera>();
        if (cam != null) cam.orthographicSize = Lerp(from, to, factor);
    }
}
