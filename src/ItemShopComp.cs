/*
 * Holds references to one shop slot's widgets and toggles two pairs of groups: ActiveGroup versus
 * LockGroup, and BuyActive versus BuySucc. InitGroupData resets the slot to unlocked and
 * purchasable.
 */
using UnityEngine;
using System.Collections.Generic;

public class ItemShopComp : MonoBehaviour
{
    public UIButton Button;
    public UILabel BtnLabel;
    public UILabel Title;
    public UILabel LevelLable;
    public UISprite     IConSpr;
    public UISprite     LockButton;
    public UILabel      LockLevel;
    public GameObject   ActiveGroup;
    public GameObject   LockGroup;

    // Buy SectionDetaile //
    public GameObject   BuyActive;
    public GameObject   BuySucc;
    public UILabel      CostLabel;
    public UISprite     CostIConSpr;
    public int          SlotNumber;
    public UIButton     InfoButton;
    public UILabel      InfoBtnLabel;
    public UIProgressBar Progress;
    public UILabel      ProgressLabel;
    public string       Value;
    public UISprite     BuySuccSpr;
    public UISprite     LvSpr;
    public List<UISprite> StartList;

    /// <summary>
    /// Clears Value, shows the active group, and shows the buy controls while hiding the success
    /// marker.
    /// </summary>
    public void InitGroupData()
    {
        Value = string.Empty;

        ActiveGroupShow(true);

        // Buy Group Setting. (Visible False) ... //
        if (BuyActive != null) BuyActive.gameObject.SetActive(true);
        if (BuySucc != null) BuySucc.gameObject.SetActive(false);
    }

    /// <summary>
    /// With show true, BuySucc appears and BuyActive hides, and the reverse otherwise. Calling it
    /// with no argument returns the slot to purchasable. An unassigned object is skipped.
    /// </summary>
    public void BuySuccShow(bool show = false)
    {
        if ( BuySucc != null ) BuySucc.gameObject.SetActive(show);
        if (BuyActive != null) BuyActive.gameObject.SetActive(!show);
    }

    /// <summary>
    /// Exactly one of ActiveGroup and LockGroup stays visible, and the default false shows the
    /// lock. Neither field is null-checked, so both must be assigned.
    /// </summary>
    public void ActiveGroupShow( bool Show = false )
    {
        ActiveGroup.gameObject.SetActive(Show);
        LockGroup.gameObject.SetActive(!Show);
    }
}
