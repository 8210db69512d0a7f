// Stand-in for NGUI's UILabel (not rebuilt): holds its text.
using UnityEngine;

public class UILabel : UIWidget
{
    string mText = "";

    public string text
    {
        get { return mText; }
        set { mText = value; }
    }
}
