/*
 * Plays a chain of scene effects one step at a time. StartOneDayDir waits 0.8 seconds in a
 * coroutine, then activates the entry at CurSceneNumber and plays its sound if it has one. It then
 * calls itself with the next index, until an entry marked EndScene raises OnRotEffectEndEvent.
 * OneDayShow and the skip button both reset every entry through InitData. The skip button also
 * sets SkipValue, which the next StartOneDayDir call consumes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class OneDayEffectUI : MonoBehaviour
{

    public UISprite RotBg_Spr;
	public UIButton SkipBtn;

    public List<SceneEffectData> OneDayEffectList;

    public int CurSceneNumber;
	public bool SkipValue;
	public  delegate void OnVoidEvent();
	public event OnVoidEvent OnRotEffectEndEvent;

    /// <summary>
    /// Hiding resets all entries; showing leaves them as they are. Either way the skip button is
    /// shown again and any pending skip is cleared.
    /// </summary>
    public void OneDayShow(bool Show = false)
    {
        gameObject.SetActive(Show);

        if (!Show)
        {
            foreach (SceneEffectData Data in OneDayEffectList)
            {
                Data.InitData();
            }
        }
		SkipBtn.gameObject.SetActive (true);
		SkipValue = false;
    }

    public void Start()
    {
		UIHelper.RegisterUIButtonHandler(SkipBtn,this.gameObject,
		                                 new UiButtonHandlerWithSender(OnSkipButton),UIButtonMessage.Trigger.OnClick);

	}
	public void OnSkipButton(GameObject Obj)
	{
        foreach (SceneEffectData Data in OneDayEffectList)
        {
            Data.InitData();
        }
		SkipValue = true;
		SkipBtn.gameObject.SetActive (false);
	}
    public void StartOneDayDir(int InitCount)
    {
        // Only the DIR_START state resets the entries; the recursive calls below pass later
        // indices and keep what is already shown.
        if(InitCount ==(int)SharedData.ONE_HOME_DIR_STATE.DIR_START)
        {
            foreach (SceneEffectData Data in OneDayEffectList)
            {
                Data.InitData();
            }
        }
        

        // A pending skip jumps ahead to index 6 (never back from a later scene), so the list needs
        // at least seven entries; the flag is cleared right after so only one step is skipped.
        CurSceneNumber = SkipValue==true?Math.Max(6, InitCount):InitCount;
		SkipValue = false;
        StartCoroutine(ChangeSceneDelay(() =>
        {
            //씬 작동
            OneDayEffectList[CurSceneNumber].gameObject.SetActive(true);
            if (!OneDayEffectList[CurSceneNumber].SoundName.Equals(string.Empty))
            {
                Singleton<GameManager>.Instance.GameSoundManager.EffSoundPlay(OneDayEffectList[CurSceneNumber].SoundName,
                   OneDayEffectList[CurSceneNumber].Volum);
            }
            //마지막이면 하루끝
            if (OneDayEffectList[CurSceneNumber].EndScene)
            {
                OnRotEndEvent();
            }
            else
            {
                // OnlyShowObj hides every earlier entry, so only the current one stays visible.
                if(OneDayEffectList[CurSceneNumber].OnlyShowObj)
                {
                    for(int iCnt =0;iCnt<CurSceneNumber;iCnt++)
                    {
                        OneDayEffectList[iCnt].gameObject.SetActive(false);
                    }
                }
                 // Each step schedules the next through a new coroutine, so the list needs an
                 // EndScene entry at or after the starting index to end the chain.
                 StartOneDayDir(CurSceneNumber + 1);   

            }

        }, 0.8f));




    }

    /// <summary>
    /// The default wait is 3 seconds; StartOneDayDir passes 0.8. A null action just ends the wait.
    /// </summary>
    IEnumerator ChangeSceneDelay(Action NextState, float Time = 3.0f)
    {
        yield return new WaitForSeconds(Time);
        if (NextState != null)
        {
            NextState();

        }
    }

    void OnRotEndEvent()
    {
        if(OnRotEffectEndEvent !=null)
        {
			OnRotEffectEndEvent();
        }
    }

}
