// Stand-in for NGUI's UIInput (not rebuilt): holds the typed text (value; text is the same) and the
// prompt shown while it is empty (defaultText, never part of value).
using UnityEngine;

public class UIInput : MonoBehaviour
{
    string mValue = "";
    public string defaultText = "";

    public string value
    {
        get { return mValue; }
        set { mValue = value ?? ""; }
    }

    public string text
    {
        get { return value; }
        set { this.value = value; }
    }
}
