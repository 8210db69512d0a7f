// Stand-in for NGUI's UIAtlas and UISpriteData (not rebuilt): the sprite entries and texture the atlas holds.
using System.Collections.Generic;
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
    // Filled by whoever builds the atlas (the images are engine data): empty means not known.
    public List<UISpriteData> spriteList = new List<UISpriteData>();

    Texture mTexture;

    public Texture texture
    {
        get { return mTexture; }
        set { mTexture = value; }
    }

    public UISpriteData GetSprite(string name)
    {
        if (string.IsNullOrEmpty(name)) return null;
        foreach (UISpriteData s in spriteList)
            if (s != null && s.name == name) return s;
        return null;
    }
}

[System.Serializable]
public class UISpriteData
{
    public string name = "";
    public int x;
    public int y;
    public int width;
    public int height;
}
