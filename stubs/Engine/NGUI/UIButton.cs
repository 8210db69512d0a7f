// Stand-in for NGUI's UIButton (not rebuilt): holds isEnabled and the state sprite names, shows the state's sprite on its UISprite, and runs onClick when clicked while enabled.
using System.Collections.Generic;
using UnityEngine;

public class UIButton : UIButtonColor
{
    public static UIButton current;

    public List<EventDelegate> onClick = new List<EventDelegate>();

    bool mIsEnabled = true;
    string mNormalSprite = "";
    string mHoverSprite = "";
    string mPressedSprite = "";
    string mDisabledSprite = "";

    // A disabled button takes no touches: UIEventListener.Click does not reach it.
    public bool isEnabled
    {
        get { return mIsEnabled; }
        set
        {
            mIsEnabled = value;
            SetState(value ? State.Normal : State.Disabled, true);
        }
    }

    public string normalSprite { get { return mNormalSprite; } set { mNormalSprite = value; ShowStateSprite(); } }
    public string hoverSprite { get { return mHoverSprite; } set { mHoverSprite = value; ShowStateSprite(); } }
    public string pressedSprite { get { return mPressedSprite; } set { mPressedSprite = value; ShowStateSprite(); } }
    public string disabledSprite { get { return mDisabledSprite; } set { mDisabledSprite = value; ShowStateSprite(); } }

    public override void SetState(State state, bool instant)
    {
        base.SetState(state, instant);
        ShowStateSprite();
    }

    void OnEnable() { ShowStateSprite(); }

    // The UISprite on this GameObject shows the current state's sprite name (when one is set).
    void ShowStateSprite()
    {
        UISprite sprite = GetComponent<UISprite>();
        if (sprite == null) return;
        string name = mNormalSprite;
        if (state == State.Hover) name = mHoverSprite;
        else if (state == State.Pressed) name = mPressedSprite;
        else if (state == State.Disabled) name = mDisabledSprite;
        if (!string.IsNullOrEmpty(name)) sprite.spriteName = name;
    }

    void OnPress(bool isPressed)
    {
        if (!mIsEnabled) return;
        SetState(isPressed ? State.Pressed : State.Normal, false);
    }

    void OnClick()
    {
        if (!mIsEnabled || !enabled) return;
        UIButton before = current;
        current = this;
        EventDelegate.Execute(onClick);
        current = before;
    }
}
