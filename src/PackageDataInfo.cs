using UnityEngine;
using System.Collections.Generic;

public class PackageDataInfo : MonoBehaviour {

	public List<LevelObjectInfo> ObjectLevelList;
	public List<BuyObjectInfo> BuyObjList;

	public List<GameObject> HomeList;

	public bool ChnageValue;   //해당 패키지코드 변경을 알림.
	public GameObject CheckerObj;

	protected UIPanel UpdatePanel;

	/// <summary>
	/// Hides every home object and then shows only the one for ranks 1 to 5; any other rank leaves
	/// all hidden. HomeList needs at least five entries.
	/// </summary>
	public void HomeActive()
	{
		if( Singleton<GameManager>.Instance.PlayerData == null )
			return;
		
		foreach( GameObject _data in HomeList )
		{
			if( _data != null )
			{
				_data.SetActive( false );
			}
		}

		switch( Singleton<GameManager>.Instance.PlayerData.Rank )
		{
		case 1:
			HomeList[0].SetActive( true );
			break;
		case 2:
			HomeList[1].SetActive( true );
			break;
		case 3:
			HomeList[2].SetActive( true );
			break;
		case 4:
			HomeList[3].SetActive( true );
			break;
		case 5:
			HomeList[4].SetActive( true );
			break;
		}
	}

	public void CheckerObject( bool Show = false )
	{
		if( CheckerObj == null )
			return;

		// Resetting the old panel's alpha cancels a fade still in progress.
		if( UpdatePanel != null )  //Check flag cancel while state
		{
			UpdatePanel.alpha = 0.0f;
		}

		CheckerObj.SetActive( Show );

		if( Show == false )
			return;

		UpdatePanel = CheckerObj.GetComponent<UIPanel>();  //New setting of the state where the Check is displayed.
		if( UpdatePanel != null )  
		{
			// Starting at zero lets Update fade the panel in.
			UpdatePanel.alpha = 0.0f;
		}
	}

	public void Update()
	{
		if( CheckerObj == null )
			return;
		
		if( CheckerObj.activeSelf == false )
			return;

		if( UpdatePanel == null )
			return;

		if( UpdatePanel.alpha == 1.0f )
			return;
		
		// Fades in at half a unit per second, so a full fade from 0 takes two seconds.
		UpdatePanel.alpha += Time.deltaTime *0.5f;
		if( UpdatePanel.alpha >= 1.0f )
		{
			UpdatePanel.alpha = 1.0f;
		}


	}

	/// <summary>
	/// Enables the first Level parts of the slot; Level must not exceed the parts count.
	/// </summary>
	public void CurLvObjectActive( int Slot, int Level )  //Objects corresponding to that Level Active
	{
		if( ObjectLevelList.Count <= Slot )
			return;
		
		LevelObjectInfo _levelobj = ObjectLevelList[Slot];
		if( _levelobj == null )
			return;
		
		_levelobj.ClearPartsData();

		for( int i = 0; i < Level; ++i )
		{
			_levelobj.PartsLvDataInfo[i].SetActive( true ); 
		}
	}

    public void ActiveObject ( int ID, bool Show = true )   //Object Active function setting
    {
		if( BuyObjList == null ) //The search for any error;
			return;

		if( BuyObjList.Count == 0 )  //Find Prof
			return;

        BuyObjectInfo _tempData = BuyObjList.Find ( Temp => Temp.ID.Equals( ID ) );
		if( _tempData == null ) //Not Find
			return;
		
		// Objects in the same group are exclusive; GroupID -1 means no group.
		if( _tempData.GroupID != -1 )  //Same Group Object hide
			SameGroupObjHide( _tempData.GroupID );
		
		_tempData.gameObject.SetActive( Show );
	}

	public void SameGroupObjHide ( int GroupID )  //Hide objects of the same group
	{
		foreach( BuyObjectInfo _data in BuyObjList )
		{
			if( _data.GroupID == GroupID ) //Same GroupID to Hide
			{
				_data.gameObject.SetActive( false );
			}
		}
	}
}
