/*
 * Runs a tutorial as a queue of steps loaded from a prefab chosen by ID. SetTurtorialID loads the
 * prefab, hides its steps and, after the prefab's DelayTime, calls StepDataActive, which applies
 * the head step's highlight window, select button and touch sprite and hands its comment to
 * UITalkUI. Steps are consumed from the front of StepDataList: the talk panel's Next button
 * (OnTalkEndEvent) or a "$" marker in a comment (OnNextStepEvent) removes the head and activates
 * the next one. Clicks on the prefab's select button return through OnResultReturnEvent and are
 * forwarded as package, event, pass, revival or live-ok events.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Linq;
using System.Collections.Generic;
public class TutorialUI : MonoBehaviour 
{
    [Serializable]
    public class TutoDataGroup
    {
        public UIPanel DirPanel;
        public UIPanel ClickPanel;
        public BoxCollider ViewCollider;
        public GameObject GroupListParent;
        public GameObject TouchSpr;
    }

    public TutoDataGroup UIGroup;
    public int CurTutoID = 0;
    public delegate void OnSlotEvent(int Slot);
    public event OnSlotEvent PackageSelectEventHandler;
    public event OnSlotEvent EventSlectEventHandler;
    public delegate void OnVoidEvent();
    public event OnVoidEvent OnPassEventHandler;
    public event OnVoidEvent OnLiveOkEventHandler;
    public event OnSlotEvent OnRevivalEventHandler;
    public TutorialTalkUI UITalkUI;
    public TutoDataInfo CurTurDataList = null;
    public void Start()
    {
        UITalkUI.OnGroupStartEvent += OnTalkEndEvent;
        UITalkUI.OnChangAniEvent += OnNextStepEvent;
        // The highlight panel starts hidden with a 1 by 1 clip window until a step sizes it.
        this.UIGroup.DirPanel.mClipRange.z = 1;
        this.UIGroup.DirPanel.mClipRange.w = 1;
        this.UIGroup.DirPanel.gameObject.SetActive(false);
        this.UIGroup.ViewCollider.enabled = false;
    }
    

    public void OnTalkEndEvent()
    {
        UITalkUI.TalkUIShow(false);
        // Removes the head step only if any remain; StepDataActive then applies the next one, or
        // does nothing on an empty list.
        if (CurTurDataList.StepDataList.Count != 0)
        {
            CurTurDataList.StepDataList.RemoveAt(0);
            StepDataActive(0);
        }
    }
    
    public void OnNextStepEvent()
    {
        // Raised for each "$" in a comment, so every marker consumes one step; RemoveAt(0) needs
        // at least one step left.
        CurTurDataList.StepDataList.RemoveAt(0);
        StepDataActive(0); ;
    }
    
    private void AddScreentData()
    {
        if (CurTurDataList != null)
        {
            // The previous tutorial's data object is destroyed before the new one is loaded.
            Destroy(CurTurDataList.gameObject);
        }
        
        // The path is built from the ID, e.g. ID 3 loads "PrefabData/[TUTORIAL_DATA]/[T_3]"; if no
        // prefab is found, nothing new is loaded.
        var _Obj = Resources.Load<UnityEngine.Object>("PrefabData/[TUTORIAL_DATA]/[T_" + CurTutoID.ToString() + "]");
        if (_Obj == null)
        {
            return;
        }
        
        GameObject _Temp = Instantiate(_Obj) as GameObject;
        if (_Temp == null)
        {
            return;
        }
        
        CurTurDataList = _Temp.GetComponent<TutoDataInfo>();
        // Placed under GroupListParent with zero position and unit scale.
        _Temp.transform.parent = UIGroup.GroupListParent.transform;
        _Temp.transform.localPosition = Vector3.zero;
        _Temp.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f); ;
    }
    
    public void SetTurtorialID(int ID)
    {
        // IDs above 9 only tear down the current tutorial and disable the view collider; smaller
        // IDs load one.
        if (ID > 9)
        {
            if (CurTurDataList != null)
            {
                Destroy(CurTurDataList.gameObject);
            }
            UIGroup.ViewCollider.enabled = false;
            return;
        }

        // The lines after AddScreentData read CurTurDataList, so a prefab must load for this ID.
        CurTutoID = ID;
        AddScreentData();

        if (CurTurDataList.SelectBtn != null)
        {
            // The select button stays hidden until a step with SelectBtnEnable places it.
            CurTurDataList.ClickEventHandler += OnResultReturnEvent;
            CurTurDataList.SelectBtn.gameObject.SetActive(false);
        }

        UIGroup.ViewCollider.enabled = true;
        UIGroup.DirPanel.gameObject.SetActive(true);
        UIGroup.DirPanel.mClipRange.z = 1;
        UIGroup.DirPanel.mClipRange.w = 1;
        UIGroup.TouchSpr.gameObject.SetActive(false);
        UITalkUI.TalkUIShow(false);
        ListAllHide();
        // The first step is applied after the prefab's DelayTime seconds, once all steps are
        // hidden and the talk panel is closed.
        StartCoroutine(ChangeSceneDelay(() =>
        {
            StepDataActive(0);
        }, CurTurDataList.DelayTime));
    }

    IEnumerator ChangeSceneDelay(Action NextState, float Time = 3.0f)
    {
        yield return new WaitForSeconds(Time);
        if (NextState != null)
        {
            NextState();
        }
    }

    public void OnResultReturnEvent(SharedData.TUTORIAL_VALUE_TYPE Type , int Slot)
    {
        switch(Type)
        {
            case SharedData.TUTORIAL_VALUE_TYPE.PACKAGE_TYPE :
                if (PackageSelectEventHandler != null)
                {
                    PackageSelectEventHandler(Slot);
                }
                break;
            case SharedData.TUTORIAL_VALUE_TYPE.EVENT_TYPE :
                if (EventSlectEventHandler != null)
                {
                    EventSlectEventHandler(Slot);
                }
                break;
            case SharedData.TUTORIAL_VALUE_TYPE.PASS_TYPE :
                if (OnPassEventHandler != null)
                {
                    OnPassEventHandler();
                }
                break;
            // Revival always forwards slot 0, not Slot.
            case SharedData.TUTORIAL_VALUE_TYPE.REVIVAL_TYPE :
                if (OnRevivalEventHandler != null)
                {
                    OnRevivalEventHandler(0);
                }
                break;
            case SharedData.TUTORIAL_VALUE_TYPE.LIVE_OK_TYPE :
                if (OnLiveOkEventHandler != null)
                {
                    OnLiveOkEventHandler();
                }
                break;
            // ONEDAY_OK raises the same handler as LIVE_OK; types not listed here are ignored.
            case SharedData.TUTORIAL_VALUE_TYPE.ONEDAY_OK_TYPE :
                if (OnLiveOkEventHandler != null)
                {
                    OnLiveOkEventHandler();
                }
                break;
        }
    }

    public void CurTutorialClear()
    {
        UIGroup.TouchSpr.gameObject.SetActive(false);
        UIGroup.DirPanel.gameObject.SetActive(false);
        UIGroup.ViewCollider.enabled = false;

        if (CurTurDataList != null)
        {
            // The result handler is removed before the data object is destroyed.
            CurTurDataList.ClickEventHandler -= OnResultReturnEvent;
        }

        if (CurTurDataList != null)
        {
            Destroy(CurTurDataList.gameObject);
        }

        UIGroup.ViewCollider.enabled = false;
    }

    /// <summary>
    /// Callers pass 0, so the head of StepDataList is the current step; an index past the end
    /// returns with no change.
    /// </summary>
    public void StepDataActive(int Index = 0)
    {
        if (CurTurDataList == null)
        {
            return;
        }

        if (CurTurDataList.StepDataList.Count - 1 < Index)
        {
            return;
        }
        
        // The clip window takes the step's CircleSize as its width and height and its offset from
        // the step's local position, e.g. CircleSize (200,100) at (50,-30) gives a 200 by 100
        // window offset to (50,-30).
        if (CurTurDataList.StepDataList[Index].DirViewEnable)
        {
            UIGroup.DirPanel.mClipRange.z = CurTurDataList.StepDataList[Index].CircleSize.x;
            UIGroup.DirPanel.mClipRange.w = CurTurDataList.StepDataList[Index].CircleSize.y;
            Vector2 _TempPos = Vector2.zero;
            _TempPos.x = CurTurDataList.StepDataList[Index].transform.localPosition.x;
            _TempPos.y = CurTurDataList.StepDataList[Index].transform.localPosition.y;
            UIGroup.DirPanel.clipOffset = _TempPos;
        }

        if (CurTurDataList.StepDataList[Index].SelectBtnEnable)
        {
            CurTurDataList.SelectBtn.transform.localPosition = CurTurDataList.StepDataList[Index].transform.localPosition;
            CurTurDataList.SelectBtn.gameObject.SetActive(true);
        }

        if (CurTurDataList.StepDataList[Index].TouchSprEnable)
        {
            // The touch sprite copies both the position and the rotation of the step.
            UIGroup.TouchSpr.gameObject.transform.localPosition = CurTurDataList.StepDataList[Index].transform.localPosition;
            UIGroup.TouchSpr.gameObject.transform.localEulerAngles = CurTurDataList.StepDataList[Index].transform.localEulerAngles;
            UIGroup.TouchSpr.gameObject.SetActive(true);
        }

        // Button, sprite and objects from earlier steps are not hidden here, so they stay as they
        // were unless this step moves them.
        CurTurDataList.StepDataList[Index].gameObject.SetActive(true);

        // A step with a comment waits for the talk panel; one without is removed at once and the
        // next is applied, so a run of silent steps is applied in one call.
        if (CurTurDataList.StepDataList[Index].StepComment.Equals(string.Empty) == false)
        {
            // The speaker name is the word for guide, in Japanese when JapanValue is set and in
            // Korean otherwise.
            UITalkUI.TalkNameLable(Singleton<GameManager>.Instance.JapanValue ? "ガイド" : "가이드");
            UITalkUI.TalkListString(CurTurDataList.StepDataList[Index].StepComment);
            UITalkUI.TalkUIShow(true);
        }
        else
        {
            CurTurDataList.StepDataList.RemoveAt(0);
            StepDataActive(0);
        }
    }
    
    public void ListAllHide()
    {
        if (CurTurDataList == null)
        {
            return;
        }
        
        // Loops over a copy made by ToList and deactivates every step object.
        foreach (var v in CurTurDataList.StepDataList.ToList())
        {
            v.gameObject.SetActive(false);
        }
    }
}
