// Stand-in for iTween's iTweenPath (not rebuilt): a named list of points; GetPath finds an enabled one by name.
using System.Collections.Generic;
using UnityEngine;

public class iTweenPath : MonoBehaviour
{
    static readonly List<iTweenPath> s_Enabled = new List<iTweenPath>();

    public string pathName = "";
    public List<Vector3> nodes = new List<Vector3>();

    void OnEnable() { if (!s_Enabled.Contains(this)) s_Enabled.Add(this); }

    void OnDisable() { s_Enabled.Remove(this); }

    // The points of the enabled path of that name (case ignored), null when there is none.
    public static Vector3[] GetPath(string requestedName)
    {
        if (requestedName == null) return null;
        foreach (iTweenPath p in s_Enabled)
            if (p != null && string.Equals(p.pathName, requestedName, System.StringComparison.OrdinalIgnoreCase))
                return p.nodes.ToArray();
        return null;
    }
}
