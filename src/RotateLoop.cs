using UnityEngine;

public class RotateLoop : MonoBehaviour {

	// Update is called once per frame
	void Update () {

        // Turns clockwise at 100 degrees per second, independent of frame rate.
        gameObject.transform.Rotate(Vector3.forward * -1 * 100 * Time.deltaTime);

    }
}
