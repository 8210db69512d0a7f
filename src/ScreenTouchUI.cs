/*
 * Turns a finished touch into OnTouchEventHandler(false) when a ray from the game manager's UI
 * camera, cast through the touch point, first hits a collider named ScreenTouchUI. Other touch
 * phases, misses and a missing UI camera do nothing.
 */
using UnityEngine;

public class ScreenTouchUI : MonoBehaviour ,ITouchListener{

    public delegate void OnNoramlBoolEvent(bool init = false);
    public delegate void OnNormalVoidEvent();
    public event OnNoramlBoolEvent OnTouchEventHandler;

    public void InitalizeUI()
    {
    }

	void Start () {
	}
	
	void FixedUpdate () {
    }

	void Update () {
	}

    public void OnTouchEvent(TouchEvent touchEvent, TouchInput touchInput)
    {

        switch (touchEvent)
        {
            case TouchEvent.End:
                {
                    if (Singleton<GameManager>.Instance.UICamera == null)
                        return;

                    Ray ScreenRay = Singleton<GameManager>.Instance.UICamera.ScreenPointToRay(touchInput.TouchPosition);

                    RaycastHit hit;
                    // Physics.Raycast reports only the nearest collider hit, so another collider
                    // in front of this one blocks the event.
                    if (Physics.Raycast(ScreenRay, out hit))
                    {
                        if (hit.collider.name.Equals("ScreenTouchUI"))
                            if (OnTouchEventHandler != null)
                                OnTouchEventHandler(false);
                    }
                }
                break;
        }
    }
}
