using UnityEngine;

public delegate void UiButtonHandlerWithSender(GameObject sender);

/// <summary>
/// Small NGUI helpers shared by the screens.
/// </summary>
public static class UIHelper
{
	public static void SetLabelText(UILabel label, string text)
	{
		label.text = text;
	}

	/// <summary>
	/// Calls handler with the button's own GameObject when the button is clicked (OnClick),
	/// pressed (OnPress) or released (OnRelease). receiver is the object that owns the handler.
	/// </summary>
	public static void RegisterUIButtonHandler(MonoBehaviour button, GameObject receiver, UiButtonHandlerWithSender handler, UIButtonMessage.Trigger trigger = UIButtonMessage.Trigger.OnClick)
	{
		UIEventListener Listener = UIEventListener.Get(button.gameObject);
		if (trigger == UIButtonMessage.Trigger.OnClick)
		{
			Listener.onClick += (GameObject go) => { handler(go); };
		}
		else
		{
			bool Pressed = trigger == UIButtonMessage.Trigger.OnPress;
			Listener.onPress += (GameObject go, bool state) =>
			{
				if (state == Pressed)
				{
					handler(go);
				}
			};
		}
	}
}
