// Stand-in for NGUI's UIScrollView (not rebuilt): drag notifications (never raised: no drags are delivered), its centre-on-child and its panel.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
    public delegate void OnDragNotification();

    public OnDragNotification onDragStarted;
    public OnDragNotification onDragFinished;

    UICenterOnChild mCenterOnChild;

    // Set by a UICenterOnChild under this scroll view when it is enabled.
    public UICenterOnChild centerOnChild
    {
        get { return mCenterOnChild; }
        set { mCenterOnChild = value; }
    }

    // The UIPanel that clips the view, on the same GameObject (added when missing, as a scroll view needs one).
    public UIPanel GetPanel()
    {
        UIPanel panel = GetComponent<UIPanel>();
        if (panel == null) panel = gameObject.AddComponent<UIPanel>();
        return panel;
    }
}
