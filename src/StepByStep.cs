using UnityEngine;
using System.Collections.Generic;

public class StepByStep : MonoBehaviour {

	public List<StepData> StepList;
	public bool LoopValue;    //Repeat it would work.

	protected int CurIndex;  //Check for the number of connections

	public bool NotNextStep = true;
	
	void OnEnable () 
	{
		InitStepByStepData();
	}
	
	/// <summary>
	/// Hides every step, binds ScaleEnd to each step's tween, then shows only the first step.
	/// </summary>
	void InitStepByStepData()
	{
		AllHideData();
		
		foreach(StepData _data in StepList)
		{
			if( _data == null ) {
				Debug.Log( this.gameObject.name );
				continue;
			}
				
			_data.Data.SetData( _data.gameObject, new EventDelegate( this.ScaleEnd ), false );
			_data.gameObject.SetActive( false );
		}
		
		if( StepList.Count != 0 ) {
			StepList[0].gameObject.SetActive( true );
			CurIndex = 0;
		}
	}
	
	/// <summary>
	/// Called when a step's tween ends; it either shows the next hidden step or, if all are shown,
	/// restarts when looping.
	/// </summary>
	void ScaleEnd() //Callback after the event step by step tween.
	{
		if( NotNextStep == true ) {
			//Save the next stage if you want the activation.
			StepList[CurIndex].NextData.SetData( StepList[CurIndex].gameObject, null, true );  
		}
		
		if( IsAllStepEnable() == true )  //The next process is shut off all of the steps.
		{
			//Is a repeat object.
			if( LoopValue == true ) {
				InitStepByStepData();
			}
		}
		else
		{
			SetNextStep();  //Next is active step
		}
	}
	
	/// <summary>
	/// Shows the first inactive step in list order, so steps play in that order.
	/// </summary>
	void SetNextStep() //Step-by-step configuration
	{
		int Index = 0;
		foreach(StepData _data in StepList)
		{
			if( _data != null && _data.gameObject.activeSelf == false ) {
				CurIndex = Index;
				_data.gameObject.SetActive( true );
				break;
			}
			Index++;
		}
	}
	
	void AllHideData()
	{
		foreach(StepData _data in StepList)
		{
			if( _data != null )
				_data.gameObject.SetActive( false ); //UI hide
		}
	}
	
	bool IsAllStepEnable() //Check all steps are active.
	{
		foreach(StepData _data in StepList)
		{
			if( _data != null && _data.gameObject.activeSelf == false )
				return false;
		}
		
		return true;
	}
}
