/*
 * Holds the widgets of one selectable entry and offers helpers to set its death percentage label,
 * star display and selection frame.
 */
using UnityEngine;
using System.Collections.Generic;

public class SelectComp : MonoBehaviour {
	public UIButton Button;

	public UILabel Title;
	public UILabel Comment;
	public UILabel LevelLable;
	public UILabel EventLable;
	public UISprite CostSpr;


	public UIButton LockButton;
	public UILabel LockLevel;


	public string SubName;
	public string StoryLabel;

	public int Slot;

	public GameObject ActiveGroup;
	public GameObject LockGroup;

    public GameObject GroupSelectObj;

    public GameObject EventSelectObj;
    public GameObject NumberSpr;


    public UILabel DeadPerLabel;

    public List<GameObject> StarList;
    public GameObject StarGroup;

    public void SetDeadPerLabel(int iPer)
    {
        // An iPer of 35 shows as 35 %.
        UIHelper.SetLabelText(DeadPerLabel, iPer + " %");
    }

    public void StarGroupShow(bool Show = false)
    {
        StarGroup.SetActive(Show);
    }

    /// <summary>
    /// Hides every star, then shows the first iMaxCnt. iMaxCnt must not exceed StarList.Count, and
    /// a value of zero or less leaves all stars hidden.
    /// </summary>
    public void EnableStarCount(int iMaxCnt)
    {
        foreach (GameObject Star in StarList)
        {
            Star.SetActive(false);
        }

        for (int i = 0; i < iMaxCnt; i++)
        {
            StarList[i].SetActive(true);
        }
    }

    public void GroupSelectObjShow(bool show = false)
    {
        // Whatever show is, all four state sprites become button_choice. A true show turns
        // GroupSelectObj on and EventSelectObj off, and false does the reverse.
        Button.enabled = false;
        Button.normalSprite = "button_choice";
        Button.pressedSprite = "button_choice";
        Button.hoverSprite= "button_choice";
        Button.disabledSprite = "button_choice";
        Button.enabled = true;

        GroupSelectObj.SetActive(show);
        EventSelectObj.SetActive(!show);
    }
}
