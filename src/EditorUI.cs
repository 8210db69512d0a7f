/*
 * Connects a talk group and an event-selection group to outside listeners and controls the
 * selection dialog. InitUIGroup must run before any forwarded event can fire. It registers the
 * event list, subscribes to the talk group's start and animation events and to the slot selection,
 * and hides the dialog. EventRefreshList fills the dialog and shows it with a scale pop. Talk
 * start, animation change and slot selection are re-raised only as this class's own events.
 */
using UnityEngine;
using System.Collections.Generic;

public class EditorUI : MonoBehaviour {
	
	public TalkGroupUI UITalk_Group;
	public EventUI UIEvent_Group;
	public UserStateUI UIState_Group;

	void Start () 
	{
	}

	public event OnVoidEvent OnStringDirEndEvent;
	public event OnVoidEvent OnTalkAniChangeEvent;

	public void InitUIGroup()
	{
        UIEvent_Group.RegisterEventListEvent();

		UITalk_Group.OnGroupStartEvent += GroupStartBtnEvent;
		UITalk_Group.OnChangAniEvent += OnChangeAniEvent;
		UIEvent_Group.OnDirSelectEvent += OnSelectSlotEvent;
        
		UIEvent_Group.gameObject.SetActive(false);
	}

    public void HomeGroupStart(string Comment, bool target = false)
    {
		// An empty comment is ignored; otherwise the text goes to the talk group along with the
		// target flag.
		if(!Comment.Equals(string.Empty))
		{
			UITalk_Group.TalkListString(Comment, target);
		}
	}

    public void SelectDlgShow(bool show = false)
    {
        if (show)
        {
            // The scale is set to zero before the tween is added, so the dialog does not appear at
            // full size for a frame.
            UIEvent_Group.gameObject.transform.localScale = Vector3.zero;
            TweenScale anim = UIEvent_Group.gameObject.GetComponent<TweenScale>();
            if (anim != null)
                Destroy(anim);

            anim = UIEvent_Group.gameObject.AddComponent<TweenScale>();
            anim.from = Vector3.zero;
            anim.to = Vector3.one;
            anim.duration = 0.3f;
            anim.ignoreTimeScale = false;
            if (!UIEvent_Group.gameObject.activeSelf)
            {
                UIEvent_Group.gameObject.SetActive(true);
            }
        }
        else
        {
            UIEvent_Group.gameObject.SetActive(show);
        }
    }

    public void EventRefreshList(List<Dir_Data.SelectData> List)
    {
        List<string> StrTemp = new List<string>();
        foreach (var data in List)
        {
            StrTemp.Add(data.SelectString);
        }
        
		// The first entry's PackageID decides for the whole list: -1 sends only the select
		// strings, and any other value sends the full entries.
		if(List[0].PackageID == -1)
		{
			UIEvent_Group.RefreshDataList(StrTemp);	
		}
		else
		{
			UIEvent_Group.RefreshDataList(List, -1);
		}

		SelectDlgShow(true);
	}

	
	public delegate void OnSlotEvent(int slot);
	public delegate void OnVoidEvent();
	public event OnSlotEvent OnDirSelectSlotEvent;

	public void GroupStartBtnEvent()
	{
		if(OnStringDirEndEvent != null)
		{
			OnStringDirEndEvent();
		}
	}

	private void OnChangeAniEvent()
	{
		if(OnTalkAniChangeEvent != null)
		{
			OnTalkAniChangeEvent();
		}
	}

	void OnSelectSlotEvent(int Slot)
	{
		if(OnDirSelectSlotEvent != null)
		{
			OnDirSelectSlotEvent(Slot);
		}
	}
}
