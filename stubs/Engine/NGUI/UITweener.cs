// Stand-in for NGUI's UITweener (not rebuilt): moves a value from `from` to `to` over `duration` in Update, then calls onFinished.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public enum Style { Once, Loop, PingPong }

    public Style style = Style.Once;
    public float delay = 0f;
    public float duration = 1f;
    public bool ignoreTimeScale = true;
    public List<EventDelegate> onFinished = new List<EventDelegate>();

    float mTime;
    float mFactor;

    // 0 at `from`, 1 at `to`.
    public float tweenFactor { get { return mFactor; } }

    // Puts the tween back at its start, to run again while enabled.
    public void ResetToBeginning()
    {
        mTime = 0f;
        mFactor = 0f;
    }

    void Update()
    {
        mTime += ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
        if (mTime < delay) return;

        float t = duration > 0f ? (mTime - delay) / duration : 1f;

        if (style == Style.Once)
        {
            if (t < 1f)
            {
                mFactor = t;
                Apply(mFactor);
                return;
            }
            mFactor = 1f;
            Apply(1f);
            enabled = false;
            EventDelegate.Execute(onFinished);
            return;
        }

        if (duration <= 0f) t = 0f;
        if (style == Style.Loop)
        {
            mFactor = t - (float)System.Math.Floor(t);
        }
        else
        {
            float p = t - 2f * (float)System.Math.Floor(t / 2f);
            mFactor = p <= 1f ? p : 2f - p;
        }
        Apply(mFactor);
    }

    // Sets the target to the value at this factor.
    protected abstract void Apply(float factor);

    protected static float Lerp(float a, float b, float f) { return a + (b - a) * f; }

    protected static Vector3 Lerp(Vector3 a, Vector3 b, float f)
    {
        return new Vector3(Lerp(a.x, b.x, f), Lerp(a.y, b.y, f), Lerp(a.z, b.z, f));
    }
}
