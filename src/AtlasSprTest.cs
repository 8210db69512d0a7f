/*
 * Shows the atlas sprite "Check" on this object's SpriteRenderer. It builds a Sprite with the
 * sub-sprite's size from the atlas texture's origin, then passes the sub-sprite's real position in
 * UV units to the material as _SubTexU and _SubTexV.
 */
using UnityEngine;

public class AtlasSprTest : MonoBehaviour {
    public UIAtlas Atlas;
    public Sprite SpriteData;
    void Start()
    {
        UISpriteData SprData = Atlas.GetSprite("Check");
     


        SpriteData = Sprite.Create(((Texture2D)Atlas.texture), new Rect(0, 0, SprData.width, SprData.height), Vector2.zero);

        GetComponent<SpriteRenderer>().sprite = SpriteData;

        // U is x over the texture width. V flips the top-down y into a bottom-up offset: with a
        // 512-high texture, y=100 and height 64, V = (512-100-64)/512 = 0.68.
        Vector2 SprOffset = new Vector2((float)SprData.x / (float)Atlas.texture.width,
                                        (float)(Atlas.texture.height - SprData.y - SprData.height) / (float)Atlas.texture.height);

        GetComponent<SpriteRenderer>().material.mainTexture = Atlas.texture;
        GetComponent<SpriteRenderer>().material.SetFloat("_SubTexU", SprOffset.x);
        GetComponent<SpriteRenderer>().material.SetFloat("_SubTexV", SprOffset.y);
    }

}
