// Stand-in for NGUI's UIWidget (not rebuilt): holds color (alpha is its a), size and depth; draws nothing.
using UnityEngine;

public class UIWidget : UIRect
{
    Color mColor = new Color(1f, 1f, 1f, 1f);
    int mWidth = 100;
    int mHeight = 100;
    int mDepth = 0;

    public Color color
    {
        get { return mColor; }
        set { mColor = value; }
    }

    public override float alpha
    {
        get { return mColor.a; }
        set { Color c = mColor; c.a = value; mColor = c; }
    }

    public int width
    {
        get { return mWidth; }
        set { mWidth = value; }
    }

    public int height
    {
        get { return mHeight; }
        set { mHeight = value; }
    }

    public int depth
    {
        get { return mDepth; }
        set { mDepth = value; }
    }
}
