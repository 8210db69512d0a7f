// Stand-in for NGUI's UIButtonMessage (not rebuilt): on its trigger, sends functionName to target (this GameObject as the argument).
using UnityEngine;

public class UIButtonMessage : MonoBehaviour
{
    public enum Trigger { OnClick, OnPress, OnRelease }

    GameObject mTarget;

    // null: this GameObject.
    public GameObject target
    {
        get { return mTarget; }
        set { mTarget = value; }
    }

    public string functionName;
    public Trigger trigger = Trigger.OnClick;

    void OnClick()
    {
        if (enabled && trigger == Trigger.OnClick) Send();
    }

    void OnPress(bool isPressed)
    {
        if (!enabled) return;
        if ((isPressed && trigger == Trigger.OnPress) || (!isPressed && trigger == Trigger.OnRelease)) Send();
    }

    void Send()
    {
        if (string.IsNullOrEmpty(functionName)) return;
        GameObject to = mTarget != null ? mTarget : gameObject;
        NGUIMessages.Send(to, functionName, gameObject);
    }
}
