using UnityEngine;

/// <summary>
/// Holds no state and has no behaviour in its lifecycle methods.
/// </summary>
public class FadeInOut_UI : MonoBehaviour {
    public FadeInOut_UI() {

    }
    // Use this for initialization
    void Start() {


    }

    // Update is called once per frame
    void Update() {

    }
}
