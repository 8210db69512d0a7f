using UnityEngine;



/// <summary>
/// Empty MonoBehaviour with no load logic.
/// </summary>
public class TipTableManager : MonoBehaviour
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
