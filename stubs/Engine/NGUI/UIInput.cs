// Stand-in for NGUI's UIInput (not rebuilt): holds the typed text (value; text is the same).
using UnityEngine;

public class UIInput : MonoBehaviour
{
    string mValue = "";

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
