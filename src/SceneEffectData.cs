/*
 * Fades a UISprite panel's color between black and white each frame: PanelShow brightens it and
 * FadeOutValue darkens it. InitData sets the starting color for the chosen direction, hides
 * whichever sprite or label does not match the language flag, and deactivates the object.
 */
using UnityEngine;

public class SceneEffectData : MonoBehaviour {

	public UISprite Panel;

	public string SoundName;
	public float Volum;

	
	public bool EndScene;
	public bool PanelShow;

	public bool OnlyShowObj;
	public bool FadeOutValue;

	public bool JapValue;

	public Color InitColor = Color.black;

	public void Update()		
	{
		FadeUpdate();
		FadeOutUpdate();
	}
	private void FadeUpdate()
	{
		if( PanelShow == false )
			return;
		
		// At 2.3 per second, black reaches white in about 0.43 s. After the clamp, red equals
		// exactly 1, which still passes this check, so the panel is set to white again on every
		// frame.
		if( InitColor.r > 1.0f )
			return;
		
		InitColor.r += Time.deltaTime * 2.3f;
		InitColor.g += Time.deltaTime * 2.3f;
		InitColor.b += Time.deltaTime * 2.3f;
		
		if( InitColor.g > 1.0f )
		{
			InitColor.r = 1.0f;
			InitColor.g = 1.0f;
			InitColor.b = 1.0f;
		}
		
		Panel.color = InitColor;
	}
	
	private void FadeOutUpdate()
	{
		if( FadeOutValue == false )
			return;

		if( InitColor.r < 0.0f )
			return;
		
		InitColor.r -= Time.deltaTime * 1.3f;
		InitColor.g -= Time.deltaTime * 1.3f;
		InitColor.b -= Time.deltaTime * 1.3f;
		
		// Fading from white to black takes about 0.77 s at 1.3 per second.
		if( InitColor.g < 0.0f )
		{
			InitColor.r = 0.0f;
			InitColor.g = 0.0f;
			InitColor.b = 0.0f;
		}
		
		Panel.color = InitColor;
	}

	public void InitData()
	{
		if( Panel != null )
		{
			InitColor = ( FadeOutValue == false )? Color.black : Color.white;
			Panel.color = InitColor;
		}

		if( JapValue == true && Singleton<GameManager>.Instance.JapanValue == true )
		{
			UISprite EffectSprite = this.gameObject.GetComponent<UISprite>();
			if( EffectSprite )
			{
				EffectSprite.enabled = false;
			}
		}
		else if( JapValue == true && Singleton<GameManager>.Instance.JapanValue == false )
		{
			UILabel EffectLabel = this.gameObject.GetComponent<UILabel>();
			if( EffectLabel )
			{
				EffectLabel.enabled = false;
			}
		}


		this.gameObject.SetActive( false );
	}
}
