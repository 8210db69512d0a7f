using UnityEngine;

public class StepData : MonoBehaviour {

	/// <summary>
	/// Data runs when the step appears; NextData runs once its tween ends if NotNextStep is set.
	/// </summary>
	public SharedData.OnceTweenData Data;     //Would you like to use Call-back.
	public SharedData.OnceTweenData NextData;
}
