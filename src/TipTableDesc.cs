using UnityEngine;



/// <summary>
/// Empty MonoBehaviour with no load logic.
/// </summary>
public class TipTableDesc : MonoBehaviour
{
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
