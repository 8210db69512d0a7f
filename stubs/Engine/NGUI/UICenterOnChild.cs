// Stand-in for NGUI's UICenterOnChild (not rebuilt): remembers which child is centred; onFinished is never raised (nothing springs).
using UnityEngine;

public class UICenterOnChild : MonoBehaviour
{
    public delegate void OnFinished();

    public OnFinished onFinished;

    GameObject mCentered;

    public GameObject centeredObject { get { return mCentered; } }

    void OnEnable()
    {
        UIScrollView view = GetComponentInParent<UIScrollView>();
        if (view != null) view.centerOnChild = this;
    }

    void OnDisable()
    {
        UIScrollView view = GetComponentInParent<UIScrollView>();
        if (view != null && view.centerOnChild == this) view.centerOnChild = null;
    }

    public void CenterOn(Transform target, bool instant)
    {
        mCentered = target == null ? null : target.gameObject;
    }
}
