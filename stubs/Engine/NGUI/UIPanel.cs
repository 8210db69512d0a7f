// Stand-in for NGUI's UIPanel (not rebuilt): holds alpha, depth, clip offset and the clip range (a public field, as the scripts use it).
using UnityEngine;

public class UIPanel : UIRect
{
    float mAlpha = 1f;
    Vector2 mClipOffset;
    int mDepth;

    // x, y: centre; z, w: size.
    public Vector4 mClipRange;

    public override float alpha
    {
        get { return mAlpha; }
        set { mAlpha = value < 0f ? 0f : (value > 1f ? 1f : value); }
    }

    public Vector2 clipOffset
    {
        get { return mClipOffset; }
        set { mClipOffset = value; }
    }

    public int depth
    {
        get { return mDepth; }
        set { mDepth = value; }
    }
}
