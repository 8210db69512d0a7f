/*
 * Per-step tutorial settings: three on/off flags, a text comment, and a circle size that defaults
 * to 416 by 416.
 */
using UnityEngine;

public class TutorialStepData : MonoBehaviour {
    public bool DirViewEnable = false;
    public bool TouchSprEnable = false;
    public bool SelectBtnEnable = false;

    public string StepComment;

    public Vector2 CircleSize = new Vector2(416, 416);
}
