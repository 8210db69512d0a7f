using UnityEngine;

public class PathUpdate : MonoBehaviour {
    

	// Use this for initialization
	void Start () {
        // Follows "HeartPath" once in one second at constant speed.
        iTween.MoveTo(gameObject, iTween.Hash("path", iTweenPath.GetPath("HeartPath"), "time", 1.0f, "easetype", iTween.EaseType.linear, "looktarget", gameObject, "looktime", 0.1f));
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
