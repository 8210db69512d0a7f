/*
 * Holds the references for one package slot button and its lock, cost, level and upgrade widgets,
 * and can swap the button's sprite and caption.
 */
using UnityEngine;

public class PackageUIInfo : MonoBehaviour {
    public UIButton Btn;
    public UISprite Spr;
    public UILabel Label;
    public int Slot;

    public GameObject LockObj;
    public GameObject CostObj;
    public UILabel CostLabel;
    public UILabel LvLabel;
    public UIButton UpBtn;

    public void LockSprShow(bool show = false) {
        LockObj.SetActive(show);
    }

    /// <summary>
    /// Points all four button states at the same sprite name, resizes the sprite's widget to the
    /// atlas sprite's width and height, then sets the caption. The button is disabled while its
    /// sprites change and enabled again at the end.
    /// </summary>
    public void SetChangeSpr(string name, string label) {
        Btn.enabled = false;
        Btn.normalSprite = name;
        Btn.pressedSprite = name;
        Btn.hoverSprite = name;
        Btn.disabledSprite = name;
        UIWidget Widget = Spr.GetComponent<UIWidget>();
        if (Widget != null) {
            Widget.width = Spr.GetAtlasSprite().width;
            Widget.height = Spr.GetAtlasSprite().height;
        }
        Btn.enabled = true;

        UIHelper.SetLabelText(this.Label, label);
    }


}
