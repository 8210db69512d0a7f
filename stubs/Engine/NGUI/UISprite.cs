// Stand-in for NGUI's UISprite (not rebuilt): holds its atlas and sprite name; GetAtlasSprite looks the name up in the atlas.
using UnityEngine;

public class UISprite : UIBasicSprite
{
    UIAtlas mAtlas;
    string mSpriteName = "";

    public UIAtlas atlas
    {
        get { return mAtlas; }
        set { mAtlas = value; }
    }

    public string spriteName
    {
        get { return mSpriteName; }
        set { mSpriteName = value; }
    }

    // The atlas entry of spriteName, null when the atlas lists sprites but not this one. The atlas
    // images are engine data that is not here: with no atlas, or an atlas that lists no sprites,
    // the entry has this widget's own size.
    public UISpriteData GetAtlasSprite()
    {
        if (mAtlas != null && mAtlas.spriteList.Count > 0) return mAtlas.GetSprite(mSpriteName);
        UISpriteData own = new UISpriteData();
        own.name = mSpriteName;
        own.width = width;
        own.height = height;
        return own;
    }
}
