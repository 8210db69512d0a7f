/*
 * Shows a grid of selectable packages. RefreshDataList fills the SelectList slots from SelectData
 * entries, using the package table and the player's theme levels. It then disables the slot
 * buttons and sets UpdateValue, so Update fades the panel in and re-enables the buttons once alpha
 * reaches 1. Slot clicks raise OnDirSelectEvent and up-button clicks raise OnUpSelectEventHandler,
 * each with the slot number. PlayerSet parents a character object under PlayerPos.
 */
using UnityEngine;
using System.Collections.Generic;

public class PackageSelectUI : MonoBehaviour {

	public delegate void OnSlotEvent(int Slot);
	public event OnSlotEvent OnDirSelectEvent;
	public event OnSlotEvent OnUpSelectEventHandler;
	public SelectGroup UIGroup;
    public bool UpdateValue;
    [System.Serializable]
	public class SelectGroup
	{
		public UIPanel PackagePanel;
		public UISprite PackageBG;
		public GameObject PlayerPos;
		public List<PackageUIInfo> SelectList; 
	}

	
	public void Start()
	{

		// The panel starts invisible and stays so until RefreshDataList starts the fade in Update.
		UIGroup.PackagePanel.alpha =0.0f;
		foreach(PackageUIInfo Info in UIGroup.SelectList)
		{
			
			UIHelper.RegisterUIButtonHandler(Info.Btn,this.gameObject,
			                                 new UiButtonHandlerWithSender(this.OnSelectEvent),UIButtonMessage.Trigger.OnClick);
			
			
			UIHelper.RegisterUIButtonHandler(Info.UpBtn,this.gameObject,
			                                 new UiButtonHandlerWithSender(this.OnUpSelectEvent),UIButtonMessage.Trigger.OnClick);
		}
	}
	
	public void OnUpSelectEvent(GameObject Obj){

        // The up button must sit two levels below the object carrying PackageUIInfo; any other
        // layout makes the click do nothing.
        PackageUIInfo PackageData = Obj.transform.parent.transform.parent.gameObject.GetComponent<PackageUIInfo>();
		if (PackageData == null)
		{
			return;
		}

		if (OnUpSelectEventHandler != null)
		{
			OnUpSelectEventHandler(PackageData.Slot);
		}


	}
	/// <summary>
	/// Disables the sprite while its name changes and re-enables it afterwards; night uses
	/// theme_background, day uses theme_background2.
	/// </summary>
	public void SelectPackageChangeBG(bool IsNight =false)
	{
		UIGroup.PackageBG.enabled = false;
		if(IsNight)
		{
			UIGroup.PackageBG.spriteName = "theme_background";			
		}
		else
		{
			UIGroup.PackageBG.spriteName = "theme_background2";						
		}
		UIGroup.PackageBG.enabled = true;
	}
	
	/// <summary>
	/// The entries in List map by index onto SelectList, so SelectList must be at least as long as
	/// List. An entry whose package desc is missing hides its slot.
	/// </summary>
	public void RefreshDataList(List<Dir_Data.SelectData> List, bool Refresh = true)
	{

		if (Refresh)
		{
			UIGroup.PackagePanel.alpha = 0.0f;
		}
		for (int iCnt = 0; iCnt < List.Count; iCnt++)
		{
            // 가져온 데이터 저장
            PackageDataDesc Data = Singleton<GameManager>.Instance.PackageTableManager.GetPackageDataDesc(List[iCnt].PackageID);

			if (Data == null)
			{
				UIGroup.SelectList[iCnt].gameObject.SetActive(false);
				continue;
			}

			// 패키지 코스트 설정
			if (Data.Cost != 0)
			{
                UIGroup.SelectList[iCnt].CostLabel.gameObject.SetActive(true);
				// The n0 format adds group separators and drops decimals, so a cost of 12000 shows
				// as "12,000" under a culture that uses commas.
				string Temp = string.Format("{0:n0}", Data.Cost);

                UIHelper.SetLabelText(UIGroup.SelectList[iCnt].CostLabel, Temp);
                UIGroup.SelectList[iCnt].CostObj.gameObject.SetActive(true);
			}
			else
			{
                UIGroup.SelectList[iCnt].CostLabel.gameObject.SetActive(false);
                UIGroup.SelectList[iCnt].CostObj.gameObject.SetActive(false);
            }

            // 패키지 이용가능 레벨 설정
            UIGroup.SelectList[iCnt].LvLabel.gameObject.SetActive(true);
			// Level comes from the player's theme with the same PackageID; a package the player
			// has no theme for shows level 1.
			ClientThemaData Thema = Singleton<GameManager>.Instance.PlayerData.UserThemaList.Find(Temp => Temp.PackageID == List[iCnt].PackageID);
			int ThemaLv = Thema ==null? 1:Thema.Level;
			
			UIHelper.SetLabelText(UIGroup.SelectList[iCnt].LvLabel,ThemaLv.ToString());


            UIGroup.SelectList[iCnt].Btn.isEnabled = true;
            UIGroup.SelectList[iCnt].LockSprShow(false);

			// A package with an icon name gets sprite and name through SetChangeSpr; otherwise
			// only the text label is set.
			if(Data.IConName != null)
			{
                UIGroup.SelectList[iCnt].SetChangeSpr(Data.IConName, Data.Name);
			}
			else
			{
                UIHelper.SetLabelText(UIGroup.SelectList[iCnt].Label, Data.Name);
			}
			// 코스트 표시 무시
            UIGroup.SelectList[iCnt].CostObj.gameObject.SetActive(false);
            UIGroup.SelectList[iCnt].CostLabel.gameObject.SetActive(false);

			// 마지막 한개는 비우기 위해
			if(iCnt ==List.Count-2)
			{
                UIGroup.SelectList[iCnt].Btn.isEnabled = false;
                UIGroup.SelectList[iCnt].gameObject.SetActive(true);
                UIGroup.SelectList[iCnt].UpBtn.gameObject.SetActive(false);
			}
			else
			{
                UIGroup.SelectList[iCnt].gameObject.SetActive(true);
			}
            // 일본판이면 방학만 없도록한다.
            if(Singleton<GameManager>.Instance.JapanValue ==true)
            {
                if (iCnt == 3)
                {
                    UIGroup.SelectList[iCnt].gameObject.SetActive(false);
                }
            }


        }



        // Buttons stay off during the fade so nothing can be picked while the panel is still
        // transparent; Update turns them back on.
        ColliderEnable(false);
        UpdateValue = true;

    }
    public void ColliderEnable(bool Value)
    {
        // The last two slots are never touched by this loop, so the one RefreshDataList leaves
        // disabled stays disabled.
        for (int iCnt = 0; iCnt < UIGroup.SelectList.Count-2; iCnt++)
        {
            UIGroup.SelectList[iCnt].Btn.isEnabled = Value;
        }
    }
	/// <summary>
	/// The object is deactivated while it is moved under PlayerPos, then reset to unit scale and
	/// zero local position and shown again.
	/// </summary>
	public void PlayerSet(SequenceList Player)
	{
		Player.gameObject.SetActive (false);
		Player.transform.parent = UIGroup.PlayerPos.transform; 
		Player.transform.localScale = Vector3.one;
		Player.transform.localPosition = Vector3.zero; 
		Player.gameObject.SetActive (true);
	}
    void Update()
    {
        if(UpdateValue ==false)
        {
            return;
        }

        // Alpha rises by one per second of frame time, so a fade from zero takes about one second.
        // When Refresh was false the alpha is not reset and the fade ends sooner.
        UIGroup.PackagePanel.alpha += Time.deltaTime;

        if(UIGroup.PackagePanel.alpha >=1.0f)
        {
            UIGroup.PackagePanel.alpha = 1.0f;
            UpdateValue = false;
            ColliderEnable(true);
        }
    }
	
	/// <summary>
	/// Maps each listed prop type to its sprite name; any other type gets null.
	/// </summary>
	string GetPackageSprName(SharedData.PROB_TYPE Type)
	{
		switch(Type)
		{
		case SharedData.PROB_TYPE.BUS:
			return "theme_object06";
		case SharedData.PROB_TYPE.SUB:
			return "theme_object05";
		case SharedData.PROB_TYPE.CAR:
			return "theme_object02";
		case SharedData.PROB_TYPE.TRAVEL:
			return "theme_object07";
		case SharedData.PROB_TYPE.WORK:
			return "theme_object08";
		case SharedData.PROB_TYPE.HOOKY:
			return "theme_object09";
		case SharedData.PROB_TYPE.SLEEP:
			return "theme_object17";
		case SharedData.PROB_TYPE.OFF:
			return "theme_object11";
		case SharedData.PROB_TYPE.SHOOL:
			return "theme_object10";
		case SharedData.PROB_TYPE.FITNESS:
			return "theme_object12";
		case SharedData.PROB_TYPE.CGV:
			return "theme_object14";
		case SharedData.PROB_TYPE.DINNER:
			return "theme_object03";
		}

		return null;
	}

	public void OnSelectEvent(GameObject Obj)
	{

        // Unlike the up button, the clicked object itself must carry PackageUIInfo, or the click
        // is ignored.
        PackageUIInfo PackageData =Obj.GetComponent<PackageUIInfo>();
		if (PackageData == null)
		{
			return;
		}

		if (OnDirSelectEvent != null)
		{
			OnDirSelectEvent (PackageData.Slot);
		}
	}
}
