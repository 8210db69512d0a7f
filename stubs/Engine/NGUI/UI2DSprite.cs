// Stand-in for NGUI's UI2DSprite (not rebuilt): a widget that holds a Unity Sprite.
using UnityEngine;

public class UI2DSprite : UIBasicSprite
{
    Sprite mSprite;

    public Sprite sprite2D
    {
        get { return mSprite; }
        set { mSprite = value; }
    }
}
