// Stand-in for NGUI's UIButtonColor (not rebuilt): holds the button state (normal, hover, pressed, disabled).
using UnityEngine;

public class UIButtonColor : MonoBehaviour
{
    public enum State { Normal, Hover, Pressed, Disabled }

    State mState = State.Normal;

    public State state
    {
        get { return mState; }
        set { SetState(value, false); }
    }

    // Nothing is drawn, so `instant` changes nothing here.
    public virtual void SetState(State state, bool instant)
    {
        mState = state;
    }
}
