/*
 * Drifts an object along its local x or y axis at Speed units per second while jittering the other
 * axis by a sine of game time. It returns to its starting spot each time it is enabled.
 */
using UnityEngine;

public class SinMove : MonoBehaviour {

	public float Speed = 0.2f;
	public float height = 10f;
	
	public float LimitPos;
	
	protected Vector3 SavePos;

	public SharedData.SinMoveType Type;
	
	void Awake () 
	{
		SavePos = this.transform.localPosition;
		
		LimitPos = SavePos.x -100.0f;
	}
	
	void OnEnable () 
	{
		this.transform.localPosition = SavePos;
	}
	
	void Update () 
	{
		Vector3 _pos = this.transform.localPosition;
		
		if( Type.Equals( SharedData.SinMoveType.X_TYPE ) ) {
			_pos.x -= Time.deltaTime *Speed;
			_pos.y += Mathf.Sin( Time.time *height );
		}

		if( Type.Equals( SharedData.SinMoveType.Y_TYPE ) ) {
			_pos.y -= Time.deltaTime *Speed;
			_pos.x += Mathf.Sin( Time.time *height );
		}

		this.transform.localPosition = new Vector3( _pos.x, _pos.y, 0.0f );
	}
}
