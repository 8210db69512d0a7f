/*
 * Describes one tutorial entry: its step list, a value type, a slot number and a select button.
 * Start registers the button's click, and OnClickEvent passes Type and SlotNumber to
 * ClickEventHandler when it has subscribers.
 */
using System.Collections.Generic;
using UnityEngine;

public class TutoDataInfo : MonoBehaviour {
    public List<TutorialStepData> StepDataList;
    public string OutDataComment;

    public SharedData.TUTORIAL_VALUE_TYPE Type;
    public int SlotNumber;
    public UIButton SelectBtn;

    public float DelayTime = 0.5F;

    public delegate void OnTutoValueEvent(SharedData.TUTORIAL_VALUE_TYPE Type, int SlotNumber);
    public event OnTutoValueEvent ClickEventHandler;

    public void Start() {
        UIHelper.RegisterUIButtonHandler(this.SelectBtn, this.gameObject, OnClickEvent, UIButtonMessage.Trigger.OnClick);
    }

    /// <summary>
    /// The clicked object is ignored. The event always carries this component's own Type and
    /// SlotNumber.
    /// </summary>
    public void OnClickEvent(GameObject Obj) {
        if (ClickEventHandler != null) {
            ClickEventHandler(Type, SlotNumber);
        }
    }

}
