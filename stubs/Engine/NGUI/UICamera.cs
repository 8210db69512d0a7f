// Stand-in for NGUI's UICamera (not rebuilt): the touch being delivered (set by UIEventListener.Click), null between touches.
using UnityEngine;

public class UICamera : MonoBehaviour
{
    public class MouseOrTouch
    {
        public GameObject pressed;
    }

    public static MouseOrTouch currentTouch;
}
