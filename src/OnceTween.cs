/*
 * Reapplies its shared tween data to this object each time it is enabled.
 */
using UnityEngine;

public class OnceTween : MonoBehaviour {

	public SharedData.OnceTweenData Data;

	void OnEnable () 
	{
		if( Data != null ) {
			Data.SetData( this.gameObject, null, false );
		}
	}

}
