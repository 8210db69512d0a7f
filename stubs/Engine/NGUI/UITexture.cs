// Stand-in for NGUI's UITexture (not rebuilt): a widget that holds a material.
using UnityEngine;

public class UITexture : UIBasicSprite
{
    Material mMaterial;

    public Material material
    {
        get { return mMaterial; }
        set { mMaterial = value; }
    }
}
