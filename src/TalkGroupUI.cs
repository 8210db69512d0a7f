/*
 * Types out a dialogue line one character at a time in a bottom panel that slides up from below.
 * TalkListString prepares the text and calls TalkUIShow, whose slide tween (or an already visible
 * panel) leads through MoveEndEvent to a 0.3 s delay that sets UpdateValue, after which Update
 * reveals one character per GameManager.TalkSpeed. Each "$" in the text is not shown but raises
 * OnChangAniEvent when reached, and a tap on the background skips to the full text. When typing
 * ends, the Next button is enlarged to cover the screen and its release raises OnGroupStartEvent.
 * UpdateValue, DirStringList, UpdateStringList and TickTime form the shared typing state that
 * UpdateInit resets.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Linq;
using System.Collections.Generic;

public class TalkGroupUI : MonoBehaviour
{
	[Serializable]
	public class TalkUIGroup
	{
		public GameObject TargetPosObj;
		public UIButton NextBtn;
		public UILabel TalkLabel;
		public UIButton TalkBG_Btn;
		public UISprite PlayerPos;
		public UISprite TargetPos;
		public UILabel TalkName;
	}

	public TalkUIGroup UIGroup;
	protected bool UpdateValue;
	/// <summary>
	/// Full line after substitutions; "$" markers are stripped from it as they fire, and it is the
	/// text a background tap shows at once.
	/// </summary>
	protected string AllStringList;
	protected string UpdateStringList;
	public float TalkSpeedValue = 0.1f;
	protected float TickTime;
	/// <summary>
	/// Characters still to be typed, one string per character, consumed from the front by Update;
	/// an empty list means nothing is being typed.
	/// </summary>
	protected List<string> DirStringList = new List<string>();
	protected string DefaultLabelColor = "[]";
    protected bool NoAni;
    protected Vector3 ColliderOrgSize;
    
    public delegate void OnVoidEvent();
    public event OnVoidEvent OnGroupStartEvent;
    public event OnVoidEvent ClickEventHandler;
    public event OnVoidEvent OnChangAniEvent;
    
    public void Start()
    {
        UIHelper.RegisterUIButtonHandler(UIGroup.NextBtn, this.gameObject, OnGroupEventStart, UIButtonMessage.Trigger.OnRelease);
        UIHelper.RegisterUIButtonHandler(UIGroup.TalkBG_Btn, this.gameObject, OnBgBtnEvent, UIButtonMessage.Trigger.OnRelease);
        var _Collder = UIGroup.NextBtn.gameObject.GetComponent<BoxCollider>();
        if (_Collder)
        {
            // Read before the OnNextBtnShow(false) call below, which restores the collider to this
            // size.
            ColliderOrgSize = _Collder.size;
        }
        this.OnNextBtnShow(false);
    }

    public void OnNextBtnShow(bool Show = false)
    {
        if (Show)
        {
            // Scales the screen to a height of 1280 units; on 1920x1080 the factor is about 1.185,
            // giving a collider of about 2276 by 1280, so a tap anywhere on screen reaches the
            // Next button.
            float _Height = 1280 / (float)Screen.height;
            var _Collider = UIGroup.NextBtn.gameObject.GetComponent<BoxCollider>();
            _Collider.size = new Vector3(((float)Screen.width * _Height), (float)Screen.height * _Height, 1.0f);
        }
        else
        {
            var _Collider = UIGroup.NextBtn.gameObject.GetComponent<BoxCollider>();
            _Collider.size = ColliderOrgSize;
        }
        // When the button is already visible, only the collider is resized and SetActive is
        // skipped.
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
            // With no characters queued, the tween and typing state are cleared and the method
            // returns before SetActive, so the panel keeps its current active state.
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
                // An inactive panel starts below the screen at y -800 and slides to -455 over 0.3
                // s; any old tween is replaced so only one drives the position, and it runs once
                // the SetActive(true) at the end activates the object.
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
                // Already on screen, so there is no slide and the typing delay starts now.
                MoveEndEvent();
            }
        }
		this.gameObject.SetActive(show);
	}


    public void MoveEndEvent()
    {
        // Typing begins 0.3 s after the slide ends, or after this call when no slide is needed.
        StartCoroutine(ChangeSceneDelay(() =>
        {
            UpdateValue = true;
        }, 0.3f));
    }

	/// <summary>
	/// Waits Time seconds, then runs NextState if one is given; MoveEndEvent passes 0.3 s instead
	/// of the 3 s default.
	/// </summary>
	IEnumerator ChangeSceneDelay(Action NextState , float Time = 3.0f)
	{
		yield return new WaitForSeconds(Time);
		if (NextState != null)
		{
			NextState();
		}
	}	
	

	public void TargetPos(bool show = false)
	{
		// Exactly one of the two speaker markers is shown: the target marker when show is true,
		// the player marker otherwise.
		UIGroup.PlayerPos.gameObject.SetActive(!show);
		UIGroup.TargetPos.gameObject.SetActive(show);
	}

	public void TalkListString(string ListString , bool target = false)
	{
        NoAni = false;
		UIGroup.TalkLabel.gameObject.SetActive(true);
		TalkComment(string.Empty);
        OnNextBtnShow(false);
		TargetPos(target);

        // Turns the two-character text sequence backslash-n into "@" before the line is split.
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

		// A line without "$" never raises OnChangAniEvent while typing, so NoAni lets
		// OnGroupEventStart raise it once instead.
		if (AllStringList.Contains("$") == false)
		{
			NoAni = true;
		}

		TalkUIShow(true);
	}

	/// <summary>
	/// Stops typing and drops queued characters; the label keeps whatever text it already shows.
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
        // Skipping mid-line while markers remain raises OnChangAniEvent once, however many "$" are
        // left; markers already reached were stripped by Update, so they do not fire again.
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
		// Clearing the queue stops Update, so the full text stays on the label.
		UpdateInit();

        OnNextBtnShow(true);

        if (ClickEventHandler != null)
        {
            ClickEventHandler();
        }
	}

	public void OnGroupEventStart(GameObject Obj)
	{
        if (NoAni)
        {
            if (OnChangAniEvent != null)
            {
                OnChangAniEvent();
            }
            NoAni = false;
        }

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

		// At most one character per tick: TickTime is reset to zero rather than reduced, so with
		// TalkSpeed 0.05 at 60 fps a character appears about every third frame, and a long frame
		// still reveals only one.
		if (TickTime >= Singleton<GameManager>.Instance.TalkSpeed)
		{
			// A "$" is not appended; it strips every "$" from the skip text, while later markers
			// still queued in DirStringList fire again when reached.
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

			// Last character shown: reveal the Next button and reset, which also clears
			// UpdateValue.
			if (DirStringList.Count == 0)
			{
                OnNextBtnShow(true);
				UpdateInit();
			}
		}
	}

	private void TalkUpdate()
	{

	}




}
