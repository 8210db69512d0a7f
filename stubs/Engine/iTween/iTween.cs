// Stand-in for iTween (not rebuilt): MoveTo moves a GameObject along "path" (or to "position") over "time" at constant speed, then calls "oncomplete" once.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
    // Only linear easing is used (and done).
    public enum EaseType { linear }

    // Pairs of name, value; names are matched without case.
    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
            table[args[i].ToString().ToLowerInvariant()] = args[i + 1];
        return table;
    }

    // Keys read: "path" (Vector3[] or Transform[]) or "position" (Vector3 or Transform), "time"
    // (seconds, default 1), "delay", "islocal", "oncomplete", "oncompletetarget", "oncompleteparams".
    // Other keys (easetype, looktarget, looktime...) change nothing that is kept here.
    public static void MoveTo(GameObject target, Hashtable args)
    {
        if (target == null || args == null) return;
        Hashtable a = new Hashtable();
        foreach (DictionaryEntry e in args) a[e.Key.ToString().ToLowerInvariant()] = e.Value;

        List<Vector3> points = new List<Vector3>();
        object path = a["path"];
        object position = a["position"];
        if (path is Vector3[] vs) points.AddRange(vs);
        else if (path is Transform[] ts) foreach (Transform t in ts) points.Add(t.position);
        else if (position is Vector3 v) points.Add(v);
        else if (position is Transform pt) points.Add(pt.position);
        if (points.Count == 0)
        {
            Debug.LogWarning("iTween.MoveTo: no path or position for " + target.name);
            return;
        }

        iTween tween = target.AddComponent<iTween>();
        tween.mLocal = a["islocal"] is bool b && b;
        tween.mTime = ToFloat(a["time"], 1f);
        tween.mDelay = ToFloat(a["delay"], 0f);
        tween.mPoints = points;
        tween.mOnComplete = a["oncomplete"] as string;
        tween.mOnCompleteTarget = a["oncompletetarget"] as GameObject;
        tween.mOnCompleteParams = a["oncompleteparams"];
    }

    static float ToFloat(object o, float fallback)
    {
        if (o == null) return fallback;
        return System.Convert.ToSingle(o, System.Globalization.CultureInfo.InvariantCulture);
    }

    bool mLocal;
    float mTime;
    float mDelay;
    float mElapsed;
    List<Vector3> mPoints;
    string mOnComplete;
    GameObject mOnCompleteTarget;
    object mOnCompleteParams;
    bool mBegun;
    bool mDone;

    void Update()
    {
        if (mDone || mPoints == null) return;
        mElapsed += Time.deltaTime;
        if (mElapsed < mDelay) return;
        if (!mBegun)
        {
            // The move starts from where the object is when it begins.
            mBegun = true;
            mPoints.Insert(0, mLocal ? transform.localPosition : transform.position);
        }
        float f = mTime > 0f ? (mElapsed - mDelay) / mTime : 1f;
        if (f > 1f) f = 1f;
        Vector3 p = PointAt(f);
        if (mLocal) transform.localPosition = p; else transform.position = p;
        if (f < 1f) return;

        mDone = true;
        Destroy(this);
        if (!string.IsNullOrEmpty(mOnComplete))
        {
            GameObject to = mOnCompleteTarget != null ? mOnCompleteTarget : gameObject;
            NGUIMessages.Send(to, mOnComplete, mOnCompleteParams);
        }
    }

    // The point at fraction f of the polyline's length.
    Vector3 PointAt(float f)
    {
        float total = 0f;
        for (int i = 1; i < mPoints.Count; i++) total += Distance(mPoints[i - 1], mPoints[i]);
        if (total <= 0f) return mPoints[mPoints.Count - 1];
        float left = f * total;
        for (int i = 1; i < mPoints.Count; i++)
        {
            Vector3 a = mPoints[i - 1], b = mPoints[i];
            float d = Distance(a, b);
            if (left <= d && d > 0f)
            {
                float t = left / d;
                return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
            }
            left -= d;
        }
        return mPoints[mPoints.Count - 1];
    }

    static float Distance(Vector3 a, Vector3 b)
    {
        float x = b.x - a.x, y = b.y - a.y, z = b.z - a.z;
        return (float)System.Math.Sqrt(x * x + y * y + z * z);
    }
}
