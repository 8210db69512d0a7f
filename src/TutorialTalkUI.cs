/*
 * Types out a tutorial guide's line one character at a time in a panel that slides up from below.
 * TalkListString loads the text and calls TalkUIShow; after the slide, or at once if the panel is
 * already visible, MoveEndEvent waits 0.3 s and sets UpdateValue, and Update then reveals one
 * character per GameManager.TalkSpeed. A "$" in the text is not shown but raises OnChangAniEvent,
 * either when typing reaches it or once when a background tap skips to the full text. When the
 * line is done, the Next button grows to cover the screen and its release raises
 * OnGroupStartEvent.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Linq;
using System.Collections.Generic;

public class TutorialTalkUI : MonoBehaviour
{
	[Serializable]
	public class TutorialTalkUIGroup
	{
		public UIButton NextBtn;
		public UILabel TalkLabel;
		public UIButton TalkBG_Btn;
		public UILabel TalkName;
	}

	public TutorialTalkUIGroup UIGroup;
	protected bool UpdateValue;
	protected string AllStringList;
	protected string UpdateStringList;
	public float TalkSpeedValue = 0.1f;
	protected float TickTime;
	/// <summary>
	/// Characters still to be typed, consumed from the front; empty means no typing is in progress.
	/// </summary>
	protected List<string> DirStringList = new List<string>();
	protected string DefaultLabelColor = "[]";
    protected bool NoAni;
    protected Vector3 ColliderOrgSize;
    
    public delegate void OnVoidEvent();
    public event OnVoidEvent OnGroupStartEvent;
    public event OnVoidEvent OnChangAniEvent;
    
    public void Start()
    {
        UIHelper.RegisterUIButtonHandler(UIGroup.NextBtn, this.gameObject, OnGroupEventStart, UIButtonMessage.Trigger.OnRelease);
        UIHelper.RegisterUIButtonHandler(UIGroup.TalkBG_Btn, this.gameObject, OnBgBtnEvent, UIButtonMessage.Trigger.OnRelease);
        var _Collder = UIGroup.NextBtn.gameObject.GetComponent<BoxCollider>();
        if (_Collder)
        {
            // Read before OnNextBtnShow(false) below, which restores the collider to this size.
            ColliderOrgSize = _Collder.size;
        }
        this.OnNextBtnShow(false);
    }
    
    public void OnNextBtnShow(bool Show = false)
    {
        if (Show)
        {
            // Screen size scaled to a 1280-unit height, e.g. about 2276 by 1280 on 1920x1080, so
            // the whole screen acts as the Next button.
            float _Height = 1280 / (float)Screen.height;
            var _Collider = UIGroup.NextBtn.gameObject.GetComponent<BoxCollider>();
            _Collider.size = new Vector3(((float)Screen.width * _Height), (float)Screen.height * _Height, 1.0f);
        }
        else
        {
            var _Collider = UIGroup.NextBtn.gameObject.GetComponent<BoxCollider>();
            _Collider.size = ColliderOrgSize;
        }
        // Already visible: only the collider changes.
        if (Show && UIGroup.NextBtn.gameObject.activeSelf)
        {
            return;
        }
        UIGroup.NextBtn.gameObject.SetActive(Show);
    }
    
	public void TalkNameLable(string Name)
	{
		UIHelper.SetLabelText(UIGroup.TalkName, Name);
	}

	public void TalkUIShow(bool show = false)
	{
		// 이동 이펙트
		if (show == false)
		{
            TweenPosition _tweenPosition = this.gameObject.GetComponent<TweenPosition>();
            if (_tweenPosition != null)
            {
                Destroy(_tweenPosition);
            }
			UpdateInit();
		}
        else
        { 
            // Nothing to type: the tween and state are cleared and SetActive is skipped.
            if (DirStringList.Count == 0)
            {
                TweenPosition _tweenPosition = this.gameObject.GetComponent<TweenPosition>();
                if (_tweenPosition != null)
                {
                    Destroy(_tweenPosition);
                }
                UpdateInit();
                return;
            }
            // 슬라이드 이펙트
            if (!this.gameObject.activeSelf)
            {
                // Slides from y -800 to -455 in 0.3 s, replacing any old tween; it starts once
                // SetActive(true) below activates the panel.
                this.gameObject.transform.localPosition = new Vector3(0,-800,0);

                // OrgPos
                TweenPosition _tweenPosition = this.gameObject.GetComponent<TweenPosition>();
                if (_tweenPosition != null)
                {
                    Destroy(_tweenPosition);
                }
                _tweenPosition = this.gameObject.AddComponent<TweenPosition>();
                _tweenPosition.from = this.gameObject.transform.localPosition;
                _tweenPosition.to = new Vector3(0,-455,0);
                _tweenPosition.duration = 0.3f;
                _tweenPosition.ignoreTimeScale = false;
                _tweenPosition.onFinished.Add(new EventDelegate(MoveEndEvent));
            }
            else
            {
                // Panel already visible, so typing is scheduled without a slide.
                MoveEndEvent();
            }
        }
		this.gameObject.SetActive(show);
	}


    public void MoveEndEvent()
    {
        // Typing starts 0.3 s later by setting UpdateValue, which Update checks.
        StartCoroutine(ChangeSceneDelay(() =>
        {
            UpdateValue = true;
        }, 0.3f));
    }

	IEnumerator ChangeSceneDelay(Action NextState , float Time = 3.0f)
	{
		yield return new WaitForSeconds(Time);
		if (NextState != null)
		{
			NextState();
		}
	}	
	

	public void TalkListString(string ListString , bool target = false)
	{
        NoAni = false;
		UIGroup.TalkLabel.gameObject.SetActive(true);
		TalkComment(string.Empty);
        OnNextBtnShow(false);
        // The two-character sequence backslash-n becomes "@".
        if (ListString.Contains("\\n") == true)
        {
            ListString = ListString.Replace("\\n", "@");
        }

        ListString = ListString.Replace("[user]", Singleton<GameManager>.Instance.UserName);

		AllStringList = ListString;
		char[] split = ListString.ToCharArray();

		DirStringList.Clear();
		for (int i = 0; i < ListString.Length; i++)
		{
			DirStringList.Add(split[i].ToString());
		}

		if (AllStringList.Contains("$") == false)
		{
			NoAni = true;
		}

		TalkUIShow(true);
	}

	/// <summary>
	/// Stops typing and empties the queue; the label text is left as it is.
	/// </summary>
	public void UpdateInit()
	{
		TickTime = 0.0f;
		UpdateValue = false;
		UpdateStringList = string.Empty;
		DirStringList.Clear();
	}

	public void TalkComment(string Comment)
	{
		UIHelper.SetLabelText(UIGroup.TalkLabel, Comment);
	}

	public void OnBgBtnEvent(GameObject Obj)
	{
        // A skip while "$" markers are still pending raises OnChangAniEvent once, whatever their
        // number; markers Update already reached were stripped and do not fire again.
        if (DirStringList.Count != 0 && AllStringList.Contains("$"))
        {
            if (OnChangAniEvent != null)
            {
                OnChangAniEvent();
            }
            AllStringList = AllStringList.Replace("$", string.Empty);
        }

        AllStringList = AllStringList.Replace("$", string.Empty);
		TalkComment(AllStringList);
		Singleton<GameManager>.Instance.GameSoundManager.EffSoundPlay("speech_bubble", 0.9f);
		UpdateInit();
        // Typing is stopped and the full text shown, so the enlarged Next button is now the only
        // way on.
        OnNextBtnShow(true);
	}

	public void OnGroupEventStart(GameObject Obj)
	{
        // Unlike TalkGroupUI, no OnChangAniEvent is raised here for lines without markers.
        if (OnGroupStartEvent != null)
        {
            OnGroupStartEvent();
        }
		Singleton<GameManager>.Instance.GameSoundManager.EffSoundPlay("speech_bubble", 0.9f);
	}

	void Update()
	{
		if (UpdateValue == false)
		{
			return;
		}

		if (DirStringList.Count == 0)
		{
			UpdateInit();
			return;
		}

		TickTime+= Time.deltaTime;

		// One character per tick at most, since TickTime goes back to zero instead of being
		// reduced.
		if (TickTime >= Singleton<GameManager>.Instance.TalkSpeed)
		{
			// A "$" is not displayed; it strips every "$" from the skip text and raises
			// OnChangAniEvent.
			if (DirStringList[0].Equals("$"))
			{
				AllStringList = AllStringList.Replace("$", string.Empty);
                if (OnChangAniEvent != null)
                {
                    OnChangAniEvent();
                }
			}	
			else
			{
				UpdateStringList += DirStringList[0];
			} 

			DirStringList.RemoveAt(0);
            TalkComment(UpdateStringList);
			TickTime = 0.0f;

			// Finished: show the Next button and reset, which clears UpdateValue.
			if (DirStringList.Count == 0)
			{
                OnNextBtnShow(true);
				UpdateInit();
			}
		}
	}

}
