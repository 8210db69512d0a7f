/*
 * Runs the options dialog. Start wires each button to a handler, and when JapanValue is set it
 * replaces the label texts with Japanese ones. The sound and speed handlers change a value on
 * GameManager, then call a matching *Data method. That method re-skins the button, applies the
 * setting and writes it through SaveData.Save. InGameOptionData loads the saved strings back into
 * GameManager and runs the same three refresh methods, which syncs the buttons with stored values.
 * The coupon and close buttons only raise events for the owner to handle. Logout reloads
 * StoryScene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System;

public class OptionUI : MonoBehaviour {

	/// <summary>
	/// Raised by the close button; the dialog does not hide itself, so a subscriber must call
	/// DlgShow(false).
	/// </summary>
	public delegate void OnVoidEvent();
	public event OnVoidEvent OnCloseEventHandler;

	/// <summary>
	/// Carries the coupon input text to whoever handles redemption.
	/// </summary>
	public delegate void OnStringEvent(string Value);
	public event OnStringEvent OnCouponEventHandler;

	public OptionGroups UIGroup;

	/// <summary>
	/// Serializable so Unity exposes these widget references in the inspector; every one must be
	/// assigned, since Start and the refresh methods use them without null checks.
	/// </summary>
	[Serializable]
	public class OptionGroups
	{
		// 닫기
		public UILabel TitleLabel;
		public UIButton CloseBtn;
		public UILabel CloseLabel;

		//푸쉬
		public UIButton PushBtn;
		public UILabel PushLabel;
		public UILabel PushTitleLabel;

		//백 사운드
		public UIButton BgSoundBtn;
		public UILabel BgSoundLabel;
		public UILabel BgSoundTitleLabel;

		// 이펙트 사운드
		public UIButton EffectSoundBtn;
		public UILabel EffectSoundLabel;
		public UILabel EffectSoundTitleLabel;

		//텍스트 속도
		public UIButton SpeedBtn;
		public UILabel SpeedLabel;
		public UILabel SpeedTitleLabel;


		// 광고제거
		public UIButton AdsBtn;
		public UILabel AdsLabel;

		// 문의하기
		public UIButton QABtn;
		public UILabel QALabel;

		// 페이스북 로그아웃
		public UIButton FaceBookBtn;
		public UILabel FaceBookLabel;

		// 구글 로그아웃
		public UIButton GoogleBtn;
		public UILabel GoogleLabel;

		// 센터로 이동
		public UIButton CenterBtn;
		public UILabel CenterLabel;

		public UILabel ID_TitleLabel;
		public UILabel ID_Label;
		public UIInput Coupon_Label;
		public UIButton CouponBtn;
		public UILabel CouponBtnLabel;



	}
	
	// Use this for initialization
	void Start () {

		UIHelper.RegisterUIButtonHandler(UIGroup.PushBtn,this.gameObject,
		                                 new UiButtonHandlerWithSender(OnPushEvent),UIButtonMessage.Trigger.OnClick);

		
		UIHelper.RegisterUIButtonHandler(UIGroup.BgSoundBtn,this.gameObject,
		                                 new UiButtonHandlerWithSender(OnBgSoundEvent),UIButtonMessage.Trigger.OnClick);
		
		
		UIHelper.RegisterUIButtonHandler(UIGroup.EffectSoundBtn,this.gameObject,
                                         new UiButtonHandlerWithSender(OnEffectSoundEvent), UIButtonMessage.Trigger.OnClick);
		
		
		UIHelper.RegisterUIButtonHandler(UIGroup.SpeedBtn,this.gameObject,
		                                 new UiButtonHandlerWithSender(OnSpeedEvent),UIButtonMessage.Trigger.OnClick);
		
		
		UIHelper.RegisterUIButtonHandler(UIGroup.FaceBookBtn,this.gameObject,
		                                 new UiButtonHandlerWithSender( OnLogOut),UIButtonMessage.Trigger.OnClick);
		
		
		UIHelper.RegisterUIButtonHandler(UIGroup.GoogleBtn,this.gameObject,
		                                 new UiButtonHandlerWithSender(OnLogOut),UIButtonMessage.Trigger.OnClick);
		
		
		UIHelper.RegisterUIButtonHandler(UIGroup.QABtn,this.gameObject,
		                                 new UiButtonHandlerWithSender(OnQAEvent),UIButtonMessage.Trigger.OnClick);

		UIHelper.RegisterUIButtonHandler((MonoBehaviour)UIGroup.CouponBtn,this.gameObject,
		                                 new UiButtonHandlerWithSender(OnSendCouponEvent),UIButtonMessage.Trigger.OnClick);



		UIHelper.RegisterUIButtonHandler(UIGroup.CloseBtn,this.gameObject,
		                                 new UiButtonHandlerWithSender(OnCloseEvent),UIButtonMessage.Trigger.OnClick);

		// Only the Japanese build rewrites labels here; otherwise the texts set on the prefab
		// stay.
		if(Singleton<GameManager>.Instance.JapanValue == true)
		{
			UIHelper.SetLabelText(UIGroup.TitleLabel,"設定");
			UIHelper.SetLabelText(UIGroup.CloseLabel,"閉じる");

			UIHelper.SetLabelText(UIGroup.PushTitleLabel,"ゲームPUSH");
			UIHelper.SetLabelText(UIGroup.BgSoundTitleLabel,"bgm");
			UIHelper.SetLabelText(UIGroup.EffectSoundTitleLabel,"sound effect");
			UIHelper.SetLabelText(UIGroup.SpeedTitleLabel,"文字早さ");
			UIHelper.SetLabelText(UIGroup.AdsLabel,"広告の削除");
			UIHelper.SetLabelText(UIGroup.QALabel,"お問い合わせ");
			UIHelper.SetLabelText(UIGroup.ID_TitleLabel,"会員番号");
			UIHelper.SetLabelText(UIGroup.GoogleLabel,"ログアウト");
			UIHelper.SetLabelText(UIGroup.FaceBookLabel,"ログアウト");
			UIHelper.SetLabelText(UIGroup.CouponBtnLabel,"確認");
			UIGroup.Coupon_Label.defaultText="ク-ポン文字を入力してください";

		}
	}

	public void ID_Setting(string ID)
	{
		UIHelper.SetLabelText(UIGroup.ID_Label,ID);
	}

	//q&A btn
	void OnQAEvent(GameObject Obj)
	{
		Application.OpenURL ("https://support.example/");
	}

	void OnPushEvent(GameObject Obj)
	{
	}

	/// <summary>
	/// Sends the input's current value as typed, including an empty string; nothing is raised if no
	/// one subscribed.
	/// </summary>
	void OnSendCouponEvent(GameObject Obj)
	{
		if(OnCouponEventHandler !=null)
		{
			OnCouponEventHandler(UIGroup.Coupon_Label.value);
		}
	}


	/// <summary>
	/// Flip first, then refresh, because BgSoundData reads the flag to choose sprites, music and
	/// the saved value.
	/// </summary>
	void OnBgSoundEvent(GameObject Obj)
	{
		Singleton<GameManager>.Instance.BgSoundFlag = !Singleton<GameManager>.Instance.BgSoundFlag;
		
		BgSoundData ();
	}
	
	/// <summary>
	/// Disables the button while its four sprites are swapped, then re-enables it. Off uses
	/// Option_09 and stops the music; on uses Option_08 and starts it. The flag is saved under
	/// "BgSoundOption" and written on every call.
	/// </summary>
	void BgSoundData()
	{
		UIGroup.BgSoundBtn.enabled = false;
		if (!Singleton<GameManager>.Instance.BgSoundFlag)
		{
			UIGroup.BgSoundBtn.normalSprite = "Option_09";
			UIGroup.BgSoundBtn.pressedSprite = "Option_09";
			UIGroup.BgSoundBtn.hoverSprite = "Option_09";
			UIGroup.BgSoundBtn.disabledSprite = "Option_09";
			Singleton<GameManager>.Instance.GameSoundManager.StopBackGroundSound();
			UIHelper.SetLabelText(UIGroup.BgSoundLabel, "OFF");
		}
		else if (Singleton<GameManager>.Instance.BgSoundFlag)
		{
			UIGroup.BgSoundBtn.normalSprite = "Option_08";
			UIGroup.BgSoundBtn.pressedSprite = "Option_08";
			UIGroup.BgSoundBtn.hoverSprite = "Option_08";
			UIGroup.BgSoundBtn.disabledSprite = "Option_08";
			UIHelper.SetLabelText(UIGroup.BgSoundLabel, "ON");
			Singleton<GameManager>.Instance.GameSoundManager.PlayBackGroundSound();
			
		}
		UIGroup.BgSoundBtn.enabled = true;
		Singleton<GameManager>.Instance.SaveData.SetValue ("BgSoundOption", Singleton<GameManager>.Instance.BgSoundFlag);
		Singleton<GameManager>.Instance.SaveData.Save();
	}

	/// <summary>
	/// Same skinning as BgSoundData, but no sound manager call is made here; only the flag changes
	/// and is saved under "EffectSoundOption".
	/// </summary>
	void EffectSoundData()
	{
		UIGroup.EffectSoundBtn.enabled = false;
		if (!Singleton<GameManager>.Instance.EffectSoundFlag)
		{
			UIGroup.EffectSoundBtn.normalSprite = "Option_09";
			UIGroup.EffectSoundBtn.pressedSprite = "Option_09";
			UIGroup.EffectSoundBtn.hoverSprite = "Option_09";
			UIGroup.EffectSoundBtn.disabledSprite = "Option_09";
			UIHelper.SetLabelText(UIGroup.EffectSoundLabel, "OFF");
		}
		else if (Singleton<GameManager>.Instance.EffectSoundFlag)
		{
			UIGroup.EffectSoundBtn.normalSprite = "Option_08";
			UIGroup.EffectSoundBtn.pressedSprite = "Option_08";
			UIGroup.EffectSoundBtn.hoverSprite = "Option_08";
			UIGroup.EffectSoundBtn.disabledSprite = "Option_08";
			UIHelper.SetLabelText(UIGroup.EffectSoundLabel, "ON");
			
		}
		UIGroup.EffectSoundBtn.enabled = true;
		Singleton<GameManager>.Instance.SaveData.SetValue ("EffectSoundOption", Singleton<GameManager>.Instance.EffectSoundFlag);
		Singleton<GameManager>.Instance.SaveData.Save();
	}
	
	/// <summary>
	/// Snaps TalkSpeed to one of three steps and matches sprite and label: at least 0.1 becomes 0.1
	/// (slow), 0.05 up to 0.1 becomes 0.05 (normal), 0.01 up to 0.05 becomes 0.01 (fast). For
	/// example, a loaded 0.07 becomes 0.05. A value below 0.01 matches no branch, so it keeps its
	/// value and the button keeps its old skin, yet it is still saved.
	/// </summary>
	void TalkSpeedData()
	{
		UIGroup.SpeedBtn.enabled = false;
		if(Singleton<GameManager>.Instance.TalkSpeed>= 0.1f)
		{
			Singleton<GameManager>.Instance.TalkSpeed = 0.1f;
			UIGroup.SpeedBtn.normalSprite = "Option_10";
			UIGroup.SpeedBtn.pressedSprite = "Option_10";
			UIGroup.SpeedBtn.hoverSprite = "Option_10";
			UIGroup.SpeedBtn.disabledSprite = "Option_10";
			// Label text is Japanese when JapanValue is set and Korean otherwise; the same pattern
			// holds for the other two steps.
			UIHelper.SetLabelText(UIGroup.SpeedLabel,Singleton<GameManager>.Instance.JapanValue ? "低速" : "느리게");		
		}
		else if(Singleton<GameManager>.Instance.TalkSpeed <0.1f && Singleton<GameManager>.Instance.TalkSpeed>= 0.05f)
		{
			Singleton<GameManager>.Instance.TalkSpeed = 0.05f;
			UIGroup.SpeedBtn.normalSprite = "Option_11";
			UIGroup.SpeedBtn.pressedSprite = "Option_11";
			UIGroup.SpeedBtn.hoverSprite = "Option_11";
			UIGroup.SpeedBtn.disabledSprite = "Option_11";
			UIHelper.SetLabelText(UIGroup.SpeedLabel,Singleton<GameManager>.Instance.JapanValue ? "普通" : "보통");		
		}
		else if(Singleton<GameManager>.Instance.TalkSpeed <0.05f && Singleton<GameManager>.Instance.TalkSpeed>= 0.01f)
		{
			Singleton<GameManager>.Instance.TalkSpeed = 0.01f;
			UIGroup.SpeedBtn.normalSprite = "Option_12";
			UIGroup.SpeedBtn.pressedSprite = "Option_12";
			UIGroup.SpeedBtn.hoverSprite = "Option_12";
			UIGroup.SpeedBtn.disabledSprite = "Option_12";
			UIHelper.SetLabelText(UIGroup.SpeedLabel,Singleton<GameManager>.Instance.JapanValue ? "高速" : "빠르게");			
		} 
		Singleton<GameManager>.Instance.SaveData.SetValue ("TalkSpeed", Singleton<GameManager>.Instance.TalkSpeed);
		Singleton<GameManager>.Instance.SaveData.Save();
		UIGroup.SpeedBtn.enabled = true;
	}
	
	void OnEffectSoundEvent(GameObject Obj)
	{
		Singleton<GameManager>.Instance.EffectSoundFlag = !Singleton<GameManager>.Instance.EffectSoundFlag;	
		
		EffectSoundData ();
	}
	
	/// <summary>
	/// Cycles 0.1 to 0.05 to 0.01 and back to 0.1. A value below 0.01 is left unchanged, and
	/// TalkSpeedData then normalizes whatever remains.
	/// </summary>
	void OnSpeedEvent(GameObject Obj)
	{
		float CurSpeed = Singleton<GameManager>.Instance.TalkSpeed;
		if(CurSpeed >=0.1f)
		{
			Singleton<GameManager>.Instance.TalkSpeed = 0.05f;
		}
		else if(CurSpeed<0.1f &&CurSpeed >=0.05f)
		{
			Singleton<GameManager>.Instance.TalkSpeed = 0.01f;
		}
		else if(CurSpeed<0.05f &&CurSpeed >=0.01f)
		{
			Singleton<GameManager>.Instance.TalkSpeed = 0.1f;			
		}  
		TalkSpeedData ();
	}
	
	/// <summary>
	/// Both the Facebook and the Google button route here, so either one calls FacebookLogOut
	/// before reloading StoryScene.
	/// </summary>
	void OnLogOut(GameObject Obj)
	{
		GameManager.FacebookLogOut();
		SceneManager.LoadScene ("StoryScene");
	}
	
	/// <summary>
	/// Always starts from zero scale. Showing replaces any existing TweenScale with a fresh one
	/// that grows to 1.1 over 0.2 seconds; hiding only removes the tween before deactivating.
	/// </summary>
	public void DlgShow (bool Show =false) 
	{
		gameObject.transform.localScale = Vector3.zero;

		if(Show) 
		{
			TweenScale changeScale = gameObject.GetComponent<TweenScale>();
			if (changeScale != null)
			{
				// Removing the old tween first stops two tweens from driving the scale at once.
				GameObject.Destroy(changeScale);
			}

			changeScale = gameObject.AddComponent<TweenScale>();
			changeScale.from = Vector3.zero;
			changeScale.to = new Vector3(1.1f,1.1f,1.1f);
			changeScale.duration = 0.2f;
			// The tween follows Time.timeScale, so with the game paused at a time scale of zero
			// the dialog would stay at zero scale.
			changeScale.ignoreTimeScale= false;


		}
		else 
		{
			TweenScale changeScale = gameObject.GetComponent<TweenScale>();
			if (changeScale != null)
			{
				GameObject.Destroy(changeScale);
			}
		}

		gameObject.SetActive(Show);
	}

	/// <summary>
	/// An empty saved string means nothing was stored yet, and the current GameManager value is
	/// kept. A malformed string makes bool.Parse or float.Parse throw and stops the remaining
	/// steps. Each refresh call also saves again, so defaults get written on the first run.
	/// </summary>
	public void InGameOptionData()
	{
		//백사운드 체크
		string BgSoundTemp = Singleton<GameManager>.Instance.SaveData.GetValueString ("BgSoundOption");
		if(!BgSoundTemp.Equals(string.Empty))
		{
			Singleton<GameManager>.Instance.BgSoundFlag = bool.Parse(BgSoundTemp);
		}
		BgSoundData ();
		
		string EffectSoundTemp = Singleton<GameManager>.Instance.SaveData.GetValueString ("EffectSoundOption");
		if(!EffectSoundTemp.Equals(string.Empty))
		{
			Singleton<GameManager>.Instance.EffectSoundFlag = bool.Parse(EffectSoundTemp);
		}
		EffectSoundData ();
		
		string TalkSpeed = Singleton<GameManager>.Instance.SaveData.GetValueString ("TalkSpeed");
		if(!TalkSpeed.Equals(string.Empty))
		{
			Singleton<GameManager>.Instance.TalkSpeed = float.Parse(TalkSpeed);
		}
		TalkSpeedData ();
	}

	void OnCloseEvent(GameObject Obj)
	{
		if (OnCloseEventHandler != null)
		{
			OnCloseEventHandler();
		}
	}

}
