/*
 * Looks up atlas sprites by type name and shows them on a SpriteRenderer. It uses the same
 * technique as AtlasSprTest: a Sprite with the sub-sprite's size taken from the atlas origin, plus
 * the sub-sprite's UV offset set in the material.
 */
using UnityEngine;
using System.Collections.Generic;
using Data;
using LitJson;

public class SprManager : DataManager, IAsyncLoader
{
    /// <summary>
    /// Pairs an atlas with a name; inside this class this nested type, not the component
    /// SpriteData, is meant.
    /// </summary>
    public class SpriteData
    {
        public UIAtlas Atlas;
        public string Name;

    }

    public Dictionary<string, SpriteData> DataManager;
    protected Dictionary<string, AssetBundle> AssetBundleDataList = new Dictionary<string, AssetBundle>();

    public override void LoadAssetBundle(string url, int Version = -1)
    {
    }

    public void LoadAtlasData(string AtlasName)
    {
    }

    /// <summary>
    /// Returns null for a type name missing from the dictionary; the dictionary itself must be
    /// assigned.
    /// </summary>
    public Sprite FindSprData(string TypeName, string SprName, SpriteRenderer Render)
    {
        SpriteData Data = null;

        if (DataManager.TryGetValue(TypeName, out Data))
            return GetInGameSpr(Data, SprName, Render);


        return null;
    }

    /// <summary>
    /// Returns null when Render is null or the atlas has no sprite with that name; Data.Atlas must
    /// be set. On success the sprite and offsets are applied to Render.
    /// </summary>
    public Sprite GetInGameSpr(SpriteData Data, string SprName, SpriteRenderer Render)
    {
        UISpriteData SprData = Data.Atlas.GetSprite(SprName);
        Sprite Spr = null;

        if (Render == null || SprData == null)
            return null;
        Spr = Sprite.Create(((Texture2D)Data.Atlas.texture), new Rect(0, 0, SprData.width, SprData.height), Vector2.zero);

        if (Spr == null)
            return null;

        // Example: on a 1024-wide atlas, a sprite at x=256 gives U = 0.25; V turns the top-down y
        // into a bottom-up offset.
        Vector2 SprOffset = new Vector2((float)SprData.x / (float)Data.Atlas.texture.width,
                                        (float)(Data.Atlas.texture.height - SprData.y - SprData.height) / (float)Data.Atlas.texture.height);

        Render.sprite = Spr;
        Render.material.mainTexture = Data.Atlas.texture;
        Render.material.SetFloat("_SubTexU", SprOffset.x);
        Render.material.SetFloat("_SubTexV", SprOffset.y);

        return Render.sprite;
    }

    public AssetBundle AssetBundleData { get; private set; }
    public bool IsLoaded { get; set; }
    public float LoadProgress { get; private set; }
    public float PastProgress { get; set; }
}
