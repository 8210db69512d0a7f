// Stand-in for NGUI's UIToggle (not rebuilt): holds value, runs onChange when it changes, flips on click.
using System.Collections.Generic;
using UnityEngine;

public class UIToggle : MonoBehaviour
{
    // The toggle whose onChange is running.
    public static UIToggle current;

    public List<EventDelegate> onChange = new List<EventDelegate>();

    bool mValue;

    public bool value
    {
        get { return mValue; }
        set
        {
            if (mValue == value) return;
            mValue = value;
            UIToggle before = current;
            current = this;
            EventDelegate.Execute(onChange);
            current = before;
        }
    }

    void OnClick()
    {
        if (enabled) value = !value;
    }
}
