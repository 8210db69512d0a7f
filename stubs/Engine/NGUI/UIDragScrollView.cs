// Stand-in for NGUI's UIDragScrollView (not rebuilt): a marker for the area that drags a scroll view (no drags are delivered).
using UnityEngine;

public class UIDragScrollView : MonoBehaviour
{
}
