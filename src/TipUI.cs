/*
 * Shows one tip at a time on a label that scrolls across the screen from right to left. TipReload
 * picks the next tip from the game's tip table, sizes the backing sprite to the text and moves the
 * label back to its start, and Update then shifts it left every frame.
 */
using UnityEngine;
using System;
using System.Linq;

public class TipUI : MonoBehaviour 
{
	[Serializable]
	public class TipGroup
	{
		public UISprite BackSpr;
		public UILabel TopLabel;
	}
	
	public TipGroup UIGroup;
	protected int TipNumber = 1;
	protected Vector3 StartEffectPanelPos;
	protected Vector3 EndEffectPanelPos;
	
	private void Start()
	{
		float _Ratio = 1280 / (float)Screen.height;
		StartEffectPanelPos = UIGroup.TopLabel.transform.localPosition;
		// Start x is the screen width scaled to a height of 1280 units, about 2276 on 1920x1080.
		StartEffectPanelPos.x = (_Ratio * Screen.width);
		
		EndEffectPanelPos.x = -(_Ratio * Screen.width) * 1.2f;
		
		UIGroup.TopLabel.transform.localPosition = StartEffectPanelPos;
		this.gameObject.SetActive(false);
		
	}
	public void TipReload()
	{
		if (Singleton<GameManager>.Instance.TipTableManager == null)
		{
			return;
		}
		
		// Cycles through 1 to Count: starting from 1, the first reload shows tip 2, and after tip
		// Count it wraps to 1.
		if (TipNumber < 0)
		{
			TipNumber = 1;
		}
		else if (TipNumber >= Singleton<GameManager>.Instance.TipTableManager._dataTable.Count)
		{
			TipNumber = 1;
		}
		else
		{
			TipNumber++;
		}
		
		string _Val = Singleton<GameManager>.Instance.TipTableManager.GetTextDesc(TipNumber);
		
		UIGroup.BackSpr.enabled = false;
		
		UIWidget _Widget = UIGroup.BackSpr.GetComponent<UIWidget>();
		if (_Widget != null)
		{
			// Width grows with text length, 35 units per character when JapanValue is set and 28
			// otherwise; 20 characters give 700 or 560.
			_Widget.width = _Val.Length * (Singleton<GameManager>.Instance.JapanValue ? 35 : 28);
		}
		
		
		UIGroup.BackSpr.enabled = true;
		
		UIHelper.SetLabelText(UIGroup.TopLabel , Singleton<GameManager>.Instance.JapanValue ? "[TIP]" + _Val : "[팁] " + _Val);
		UIGroup.TopLabel.transform.localPosition = StartEffectPanelPos;
		this.gameObject.SetActive(true);
	}
	
	public void Update()
	{
		Vector3 _Pos = UIGroup.TopLabel.transform.localPosition;
		// Moves 200 units per second with no stop here; only TipReload puts the label back at its
		// start.
		_Pos.x = _Pos.x - (Time.deltaTime * 200);
		UIGroup.TopLabel.transform.localPosition = _Pos;
	}
	
}
