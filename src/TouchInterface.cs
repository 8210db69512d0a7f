using UnityEngine;

/// <summary>
/// The input reader GameManager polls once a frame (TouchManager on phones, MouseManager elsewhere).
/// </summary>
public interface ITouchInterface
{
	void UpdateTouch();
}

/// <summary>
/// An active MonoBehaviour that wants to hear when a touch starts or ends.
/// </summary>
public interface ITouchListener
{
	void OnTouchEvent(TouchEvent touchEvent, TouchInput touchInput);
}

public enum TouchEvent
{
	Begin,
	End,
}

public class TouchInput
{
	public Vector3 TouchPosition;

	/// <summary>
	/// Hands the event to every active MonoBehaviour that is an ITouchListener.
	/// </summary>
	public static void Send(TouchEvent touchEvent, Vector3 position)
	{
		TouchInput Input = new TouchInput();
		Input.TouchPosition = position;
		foreach (Object Found in Object.FindObjectsOfType(typeof(MonoBehaviour)))
		{
			ITouchListener Listener = Found as ITouchListener;
			if (Listener != null)
			{
				Listener.OnTouchEvent(touchEvent, Input);
			}
		}
	}
}

/// <summary>
/// Reads the first finger.
/// </summary>
public class TouchManager : ITouchInterface
{
	public void UpdateTouch()
	{
		if (UnityEngine.Input.touchCount == 0)
		{
			return;
		}
		Touch First = UnityEngine.Input.GetTouch(0);
		if (First.phase == TouchPhase.Began)
		{
			TouchInput.Send(TouchEvent.Begin, First.position);
		}
		else if (First.phase == TouchPhase.Ended || First.phase == TouchPhase.Canceled)
		{
			TouchInput.Send(TouchEvent.End, First.position);
		}
	}
}

/// <summary>
/// Reads the left mouse button.
/// </summary>
public class MouseManager : ITouchInterface
{
	public void UpdateTouch()
	{
		if (UnityEngine.Input.GetMouseButtonDown(0))
		{
			TouchInput.Send(TouchEvent.Begin, UnityEngine.Input.mousePosition);
		}
		if (UnityEngine.Input.GetMouseButtonUp(0))
		{
			TouchInput.Send(TouchEvent.End, UnityEngine.Input.mousePosition);
		}
	}
}
