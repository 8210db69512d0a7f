// Stand-in for NGUI's UIGrid (not rebuilt): Reposition lays the active children out in rows of cells, in child order.
using UnityEngine;

public class UIGrid : MonoBehaviour
{
    public float cellWidth = 200f;
    public float cellHeight = 200f;
    // Cells per row; 0 = one row.
    public int maxPerLine = 0;

    public void Reposition()
    {
        int i = 0;
        for (int c = 0; c < transform.childCount; c++)
        {
            Transform child = transform.GetChild(c);
            if (!child.gameObject.activeSelf) continue;
            int x = maxPerLine > 0 ? i % maxPerLine : i;
            int y = maxPerLine > 0 ? i / maxPerLine : 0;
            child.localPosition = new Vector3(x * cellWidth, -y * cellHeight, child.localPosition.z);
            i++;
        }
    }
}
