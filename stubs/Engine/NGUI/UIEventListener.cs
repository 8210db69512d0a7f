// Stand-in for NGUI's UIEventListener (not rebuilt): per-GameObject click/press delegates; Click/Press deliver a touch the way the UI camera would.
using UnityEngine;

public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);
    public delegate void BoolDelegate(GameObject go, bool state);

    public object parameter;
    public VoidDelegate onClick;
    public BoolDelegate onPress;

    void OnClick()
    {
        if (onClick != null) onClick(gameObject);
    }

    void OnPress(bool isPressed)
    {
        if (onPress != null) onPress(gameObject, isPressed);
    }

    public static UIEventListener Get(GameObject go)
    {
        UIEventListener listener = go.GetComponent<UIEventListener>();
        if (listener == null) listener = go.AddComponent<UIEventListener>();
        return listener;
    }

    // A touch reaches go only when it is active and visible (no panel above it at alpha 0), its
    // collider (if any) is enabled and its UIButton (if any) is enabled.
    public static bool CanTouch(GameObject go)
    {
        if (go == null || !go.activeInHierarchy) return false;
        for (Transform t = go.transform; t != null; t = t.parent)
        {
            UIPanel panel = t.GetComponent<UIPanel>();
            if (panel != null && panel.alpha <= 0f) return false;
        }
        Collider col = go.GetComponent<Collider>();
        if (col != null && !col.enabled) return false;
        UIButton button = go.GetComponent<UIButton>();
        if (button != null && !button.isEnabled) return false;
        return true;
    }

    // The host's click: "OnPress"(true), "OnPress"(false), then "OnClick" are sent to every
    // MonoBehaviour of go (this listener, UIButton, UIButtonMessage, the game's own scripts), with
    // UICamera.currentTouch.pressed = go meanwhile. A message is skipped once go is no longer
    // active. False when the touch cannot reach go.
    public static bool Click(GameObject go)
    {
        Player.RunStarts();
        if (!CanTouch(go)) return false;
        UICamera.currentTouch = new UICamera.MouseOrTouch();
        UICamera.currentTouch.pressed = go;
        NGUIMessages.Send(go, "OnPress", true);
        NGUIMessages.Send(go, "OnPress", false);
        NGUIMessages.Send(go, "OnClick", null);
        UICamera.currentTouch = null;
        return true;
    }

    // A press or a release alone ("OnPress" with the state), for a host that holds a touch down.
    public static bool Press(GameObject go, bool isPressed)
    {
        Player.RunStarts();
        if (!CanTouch(go)) return false;
        UICamera.currentTouch = new UICamera.MouseOrTouch();
        UICamera.currentTouch.pressed = go;
        NGUIMessages.Send(go, "OnPress", isPressed);
        UICamera.currentTouch = null;
        return true;
    }
}
