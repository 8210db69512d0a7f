using UnityEngine;

public class TriangleMove : MonoBehaviour {

	public float Speed = 100.0f;                  //Triangle while the character of the speed
	public Vector3 OriginalAngleDir = new Vector3( 1.0f, 1.0f, 0.0f );  //Character is moving towards the original direction.
	/// <summary>
	/// The object zigzags between StartPos.y plus and minus this height.
	/// </summary>
	public float ChangeCheckHeight;    //While traveling in a triangular height to change the direction value.

	protected Vector3 StartPos;
	protected float MaxHeight;
	protected float MinHeight;
	protected Vector3 StartAngleDir;
	
	void Awake () 
	{
		StartPos = this.transform.localPosition;
		
		MaxHeight = StartPos.y +ChangeCheckHeight;
		MinHeight = StartPos.y -ChangeCheckHeight;

		StartAngleDir = OriginalAngleDir;
	}
	
	void OnEnable () 
	{
		this.transform.localPosition = StartPos;
		StartAngleDir = OriginalAngleDir;
	}
	
	void Update () 
	{
		Vector3 _pos = this.transform.localPosition;

		_pos += Time.deltaTime * Speed *StartAngleDir;

		// Direction flips only when a bound is crossed, so the path overshoots by at most one
		// frame's step.
		if( _pos.y >= MaxHeight )
		{
			StartAngleDir = new Vector3( OriginalAngleDir.x, -OriginalAngleDir.y, OriginalAngleDir.z );
		}

		if( _pos.y <= MinHeight )
		{
			StartAngleDir = new Vector3( OriginalAngleDir.x, OriginalAngleDir.y, OriginalAngleDir.z );
		}

		this.transform.localPosition = _pos;
	}
}
