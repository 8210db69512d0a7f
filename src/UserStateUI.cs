/*
 * Shows the player's HP, stress, luck, experience, level, rank, name, game money and cash on NGUI
 * widgets, and stores several of these values in Singleton<GameManager>. The setters write the new
 * value into GameManager and then do one of two things: show it at once, or record the old shown
 * value and a step size that Update uses to count the widgets toward the stored value. Money and
 * cash count only while UpdateValue is false, and experience only while ExpUpdateValue is true.
 * UpdateGameMoney sets UpdateValue back to true when the money count lands. The last pending
 * level-up fires OnLvUpEvent, and the option button forwards its click to OnOptionEventHandler.
 */
using UnityEngine;
using System;

public class UserStateUI : MonoBehaviour
{
    /// <summary>
    /// Serializable so the widget references can be assigned in the Inspector. The setters and
    /// per-frame methods read these fields without null checks, so each widget they touch must be
    /// set.
    /// </summary>
    [Serializable]
    public class UserGroupUI
    {
        public UISprite HPValue;
        public UISprite StressValue;
		public UISprite LuckyValue;
        public UISprite ExpValue;
        public UILabel GameMoney;
        public UILabel Cash;
        public UILabel LVLabel;
        public UILabel ExpLabel;
        public UILabel HPLabel;
        public UILabel StressLabel;
        public UILabel RankLabel;
        public UILabel NameLabel;
		
        /// <summary>
        /// Enabled while money is counting; every path that ends the count disables it and resets
        /// the label scale to one.
        /// </summary>
        public TweenScale MoneyScale;
        public UISprite StatusSpr;
		
		public UIButton OptionBtn;
    }

    public UserGroupUI GroupUI;
	
	public delegate void OnVoidEvent();
    public event OnVoidEvent OnLvUpEvent;
	public event OnVoidEvent OnOptionEventHandler;
	public event OnVoidEvent OnNpcGenerateEvent;
	
	/// <summary>
	/// Gates UpdateStatus, which clears it once both the HP and stress bars reach the stored
	/// values.
	/// </summary>
	public bool UpdateStatusValue;
	/// <summary>
	/// True means money and cash counting is idle, and Update skips UpdateGameMoney and UpdateCash.
	/// </summary>
	public bool UpdateValue = true;
	
	void Start()
	{
		// Routes clicks on OptionBtn to OnOptionEvent, which only forwards them to subscribers.
		UIHelper.RegisterUIButtonHandler(GroupUI.OptionBtn, this.gameObject, new UiButtonHandlerWithSender(OnOptionEvent), UIButtonMessage.Trigger.OnClick);
	}
	
	public void OnOptionEvent(GameObject Obj)
	{
		// With no subscriber the event is null, so the click is ignored.
		if(OnOptionEventHandler != null)
		{
			OnOptionEventHandler();
		}
	}

	public void OnMakeNpc(GameObject Obj)
	{
	}
	
    public void SetRankLabel(int Rank)
    {
        // The rank-1 text is the default, so any rank outside 1 to 5, including 6, shows it.
        string MyRank = Singleton<GameManager>.Instance.JapanValue == true ? "インターン" : "인턴";
        switch (Rank)
        {
            case 1: MyRank = Singleton<GameManager>.Instance.JapanValue == true ? "インターン" : "인턴"; break;
            case 2: MyRank = Singleton<GameManager>.Instance.JapanValue == true ? "社寺" : "사원"; break;
            case 3: MyRank = Singleton<GameManager>.Instance.JapanValue == true ? "主任" : "주임"; break;
            case 4: MyRank = Singleton<GameManager>.Instance.JapanValue == true ? "係長" : "대리"; break;
            case 5: MyRank = Singleton<GameManager>.Instance.JapanValue == true ? "課長" : "과장"; break;
            case 6: break;
        }
        UIHelper.SetLabelText(GroupUI.RankLabel, MyRank);
		UIHelper.SetLabelText(GroupUI.NameLabel, Singleton<GameManager>.Instance.UserName);
    }

    private void UpdateAfterEffect()
    {
        // The stress fill is inverted, so this holds when HP is at most 50 or stress is at least
        // 50; for example, HP 40 gives fill 0.4 and starts the pulse.
        if (GroupUI.HPValue.fillAmount <= 0.5f || GroupUI.StressValue.fillAmount <= 0.5f)
        {
            // Green and blue rise together at ColorUpdataValue per second, starting from red
            // (1,0,0). At 1.3 each half cycle takes about 0.77 s.
            StartColor.g += Time.deltaTime * ColorUpdataValue;
            StartColor.b += Time.deltaTime * ColorUpdataValue;
            // Passing either bound clamps both channels and flips the direction, so the sprite
            // pulses between red and white while the condition lasts.
            if (StartColor.g > 1f)
            {
                StartColor.g = 1f;
                StartColor.b = 1f;
                ColorUpdataValue = -ColorUpdataValue;
            }
            else if (StartColor.g <= 0f)
            {
                StartColor.g = 0f;
                StartColor.b = 0f;
                ColorUpdataValue = -ColorUpdataValue;
            }
            GroupUI.StatusSpr.color = StartColor;
        }
        else
        {
            // Once both bars recover, the sprite is reset to white, and only when it is not white
            // already.
            if (!GroupUI.StatusSpr.color.Equals(Color.white))
            {
                GroupUI.StatusSpr.color = Color.white;
            }
        }
    }

    public void SetUserHPValue(long HP)
    {
        // The fill assumes the 0 to 100 range that the label shows; HP 75 gives fill 0.75.
        float HPValue = (float)HP / 100f;
        GroupUI.HPValue.fillAmount = HPValue;
        UIHelper.SetLabelText(GroupUI.HPLabel, HP.ToString() + " / 100 ");
        // Stored as well, so UpdateStatus counts PastHP toward this value.
        Singleton<GameManager>.Instance.PlayerData.HP_Value = (int)HP;
    }

    #region Update
    /// <summary>
    /// PastHP and PastStress are the values UpdateStatus is currently showing. UpdateHP and
    /// UpdateStress are signed rates per second that move them toward the stored values.
    /// </summary>
    protected float PastHP;
    protected float PastStress;
    protected float UpdateHP;
    protected float UpdateStress;
    #endregion

    public void SetUserStressValue(long Stress)
    {
        // Inverted, so a full bar means no stress: stress 30 gives fill 0.7.
        float StrValue = 1f - ((float)Stress / 100f);
        GroupUI.StressValue.fillAmount = StrValue;
        UIHelper.SetLabelText(GroupUI.StressLabel, Stress.ToString() + " / 100 ");
        Singleton<GameManager>.Instance.PlayerData.StressValue = (int)Stress;
    }

    /// <summary>
    /// PastMoney and PastCash hold the amounts shown while counting. MoneyTime and CashTime add up
    /// the seconds since the change, and the step is multiplied by them.
    /// </summary>
    protected long PastMoney;
    protected long PastCash;

    protected float MoneyTime;
    protected float CashTime;

    protected float ExpTime;

    public void SetUserMoenyValue(long moeny)
    {
        // The first nonzero amount arriving on a zero store, or an amount equal to the stored one,
        // is shown at once with no count.
        if ((Singleton<GameManager>.Instance.GameMoney == 0 && moeny != 0) ||
			Singleton<GameManager>.Instance.GameMoney == moeny)
        {
            Singleton<GameManager>.Instance.GameMoney = moeny;
            string trnasStr = string.Format("{0:n0}", moeny);
            UIHelper.SetLabelText(GroupUI.GameMoney, trnasStr);
            GroupUI.MoneyScale.enabled = false;
            GroupUI.GameMoney.gameObject.transform.localScale = Vector3.one;
        }
        else
        {
            // The count starts from the old stored amount, read before the new one overwrites it.
            PastMoney = Singleton<GameManager>.Instance.GameMoney;
            MoneyTime = 0f;
            Singleton<GameManager>.Instance.GameMoney = (int)moeny;

			
			long _AddMoney = moeny - PastMoney;

			int Money = (int)_AddMoney;

            Money = Mathf.Abs(Money);
            // Changes of 1000 or less are shown at once; for example, 5000 to 5800 is a change of
            // 800.
            if (Money <= 1000)
            {
                Singleton<GameManager>.Instance.GameMoney = moeny;
                string trnasStr = string.Format("{0:n0}", moeny);
                UIHelper.SetLabelText(GroupUI.GameMoney, trnasStr);
                GroupUI.MoneyScale.enabled = false;
                GroupUI.GameMoney.gameObject.transform.localScale = Vector3.one;
            }
            else
            {
                // Larger changes are spread over the count: a change of 12000 gives an AddMoney of
                // 100, which UpdateGameMoney multiplies by the accumulated time.
                AddMoney = _AddMoney / 120f;
            }
        }
    }

    /// <summary>
    /// StartColor and ColorUpdataValue keep the pulse state between frames for UpdateAfterEffect.
    /// </summary>
    protected Color StartColor = Color.red;
    protected float ColorUpdataValue = 1.3f;

    protected float ChangExpValue;
    protected float AddMoney;
    protected float AddCash;
    protected int LevelCount;
    protected float CurPersent;
    public bool ExpUpdateValue;

    public void SetUserExpPersent(int LvUpCount, int Persent, bool Init = false)
    {
        int Persent1 = 0;
        // Persent runs from 0 to 100 and becomes a fill fraction; 45 gives 0.45.
        CurPersent = (float)Persent / 100f;	
        // Init shows the target at once and stops any running bar animation.
        if (Init)
        {
            GroupUI.ExpValue.fillAmount = CurPersent;
            Persent1 = (int)(GroupUI.ExpValue.fillAmount * 100);
            UIHelper.SetLabelText(GroupUI.ExpLabel, Persent1.ToString() + " %");
            ExpUpdateValue = false;
            UIHelper.SetLabelText(GroupUI.LVLabel, Singleton<GameManager>.Instance.PlayerData.Level.ToString());
        }
        else
        {
			 // Without Init, only the pending level count is recorded. The bar moves once
			 // ExpUpdateValue is set to true.
			 LevelCount = LvUpCount;
        }
    }

    /// <summary>
    /// Moves PastHP and PastStress toward the PlayerData values and clamps them when they pass.
    /// Once both are equal, it writes exact labels and turns itself off. The exact float comparison
    /// works because arrival assigns the stored int.
    /// </summary>
    public void UpdateStatus()
    {
        if (!UpdateStatusValue)
            return;
        #region HP
        if (UpdateHP != 0f)
        {
            // With UpdateHP at -20, going from 80 to 50 takes 1.5 s; the sign of the rate picks
            // which clamp applies.
            PastHP += Time.deltaTime * UpdateHP;
            if (UpdateHP >= 0)
            {
                if (PastHP >= Singleton<GameManager>.Instance.PlayerData.HP_Value)
                {
                    PastHP = Singleton<GameManager>.Instance.PlayerData.HP_Value;
                }
            }
            if (UpdateHP < 0)
            {
                if (PastHP <= Singleton<GameManager>.Instance.PlayerData.HP_Value)
                {
                    PastHP = Singleton<GameManager>.Instance.PlayerData.HP_Value;
                }
            }
            GroupUI.HPValue.fillAmount = PastHP / 100f;
            UIHelper.SetLabelText(GroupUI.HPLabel, ((int)PastHP).ToString() + " / 100 ");
        }
        #endregion

        #region Stress
        if (UpdateStress != 0f)
        {
            PastStress += Time.deltaTime * UpdateStress;
            if (UpdateStress >= 0)
            {
                if (PastStress >= Singleton<GameManager>.Instance.PlayerData.StressValue)
                {
                    PastStress = Singleton<GameManager>.Instance.PlayerData.StressValue;
                }
            }
            if (UpdateStress < 0)
            {
                if (PastStress <= Singleton<GameManager>.Instance.PlayerData.StressValue)
                {
                    PastStress = Singleton<GameManager>.Instance.PlayerData.StressValue;
                }
            }
            // Inverted like SetUserStressValue, so rising stress shrinks the bar.
            GroupUI.StressValue.fillAmount = 1f - (PastStress / 100f);
            UIHelper.SetLabelText(GroupUI.StressLabel, ((int)PastStress).ToString() + " / 100 ");
        }
        #endregion

        if (PastStress == Singleton<GameManager>.Instance.PlayerData.StressValue && PastHP == Singleton<GameManager>.Instance.PlayerData.HP_Value)
        {
            UIHelper.SetLabelText(GroupUI.HPLabel, Singleton<GameManager>.Instance.PlayerData.HP_Value.ToString() + " / 100 ");
            UIHelper.SetLabelText(GroupUI.StressLabel, Singleton<GameManager>.Instance.PlayerData.StressValue.ToString() + " / 100 ");
            UpdateStatusValue = false;
        }
    }

    /// <summary>
    /// The bar fills at 0.15 per second, so a full bar takes about 6.7 s. Each pending level makes
    /// it wrap once before it settles on CurPersent.
    /// </summary>
    public void UpdateExp()
    {
        if (!ExpUpdateValue)
            return;
        int Value = 0;
		GroupUI.ExpValue.fillAmount += Time.deltaTime * 0.15f;
        // The bar snaps to the target only when no levels are pending, so with levels left it runs
        // past CurPersent and goes on to wrap.
        if( LevelCount <= 0 && GroupUI.ExpValue.fillAmount >= CurPersent)
        {
            GroupUI.ExpValue.fillAmount = CurPersent;
            Value = (int)(GroupUI.ExpValue.fillAmount * 100);
            UIHelper.SetLabelText(GroupUI.ExpLabel, Value.ToString() + " %");
            ExpUpdateValue = false;
            CurPersent = 0f;
            LevelCount = 0;
            UIHelper.SetLabelText(GroupUI.LVLabel, Singleton<GameManager>.Instance.PlayerData.Level.ToString());
        }

        // A negative fill is reset to 0; any other value updates the percent label.
        if(GroupUI.ExpValue.fillAmount >= 0f)
        {
            Value = (int)(GroupUI.ExpValue.fillAmount * 100);
            UIHelper.SetLabelText(GroupUI.ExpLabel, Value.ToString() + " %");
        }
        else
        {
            GroupUI.ExpValue.fillAmount = 0f;
        }

        if ( GroupUI.ExpValue.fillAmount >= 1f)
        {                
             GroupUI.ExpValue.fillAmount = 0f;           
            // With PlayerData.Level at 7, LvUpCount 2 and Persent 30: the first wrap shows level
            // 6, the second shows 7 and raises the event, and then the bar climbs to 0.30 and
            // stops.
            if(LevelCount != 0)
            {
                // Each wrap takes one pending level: the label shows the level reached so far and
                // the event fires on the last wrap.
                LevelCount--;
                int Level = (int)Singleton<GameManager>.Instance.PlayerData.Level - LevelCount;     
                UIHelper.SetLabelText(GroupUI.LVLabel, Level.ToString());

				if(LevelCount == 0 && OnLvUpEvent != null)
	            {
	                OnLvUpEvent();
	            }
            }
        }
    }

    public void SetUserCashValue(long cash)
    {
        // The first nonzero amount on a zero store is shown at once; every other change is
        // counted.
        if (Singleton<GameManager>.Instance.Cash == 0 && cash != 0)
        {
            Singleton<GameManager>.Instance.Cash = cash;
            string trnasStr = string.Format("{0:n0}", cash);
            UIHelper.SetLabelText(GroupUI.Cash, trnasStr);
        }
        else
        {
            PastCash = Singleton<GameManager>.Instance.Cash;

            CashTime = 0f;

            // The final amount is shown now, and UpdateCash then overwrites the label frame by
            // frame while counting.
            string trnasStr = string.Format("{0:n0}", cash);
            UIHelper.SetLabelText(GroupUI.Cash, trnasStr);

            Singleton<GameManager>.Instance.Cash = (int)cash;

            long _AddCash = cash - PastCash;

            // Unlike money, changes of any size are spread; a change of 240 gives an AddCash of 2.
            AddCash =  _AddCash / 120f;
        }
    }
    
    private void UpdateGameMoney()
    {
        GroupUI.MoneyScale.enabled = true;
        // A falling count is shown in red and a rising one in blue; an AddMoney of zero also takes
        // the red branch.
        if (AddMoney <= 0)
        {
            Color color = GroupUI.GameMoney.color;
            if (!color.Equals(Color.red))
            {
                GroupUI.GameMoney.color = Color.red;
            }
        }
        else if (AddMoney >= 0)
        {
            Color color = GroupUI.GameMoney.color;
            if (!color.Equals(Color.blue))
            {
                GroupUI.GameMoney.color = Color.blue;
            }
        }

        // When the shown amount already matches, the label returns to white at unit scale and
        // counting is marked idle.
        if (PastMoney == Singleton<GameManager>.Instance.GameMoney)
        {
            GroupUI.MoneyScale.enabled = false;
            GroupUI.GameMoney.color = Color.white;
            GroupUI.GameMoney.gameObject.transform.localScale = Vector3.one;

            UpdateValue = true;
        }
        else
        {
            // MoneyTime grows every frame, so the steps grow too. With AddMoney at 100, the step
            // reaches 50 per frame after 0.5 s. The cast truncates toward zero.
            PastMoney += (long)(AddMoney * (MoneyTime += Time.deltaTime));
            if (AddMoney >= 0)
            {
                if (PastMoney >= Singleton<GameManager>.Instance.GameMoney)
                {
                    PastMoney = Singleton<GameManager>.Instance.GameMoney;
                    GroupUI.MoneyScale.enabled = false;
                    GroupUI.GameMoney.color = Color.white;
                    GroupUI.GameMoney.gameObject.transform.localScale = Vector3.one;

                    UpdateValue = true;
                }
            }
            else if (AddMoney < 0)
            {
                if (PastMoney <= Singleton<GameManager>.Instance.GameMoney)
                {
                    PastMoney = Singleton<GameManager>.Instance.GameMoney;
                    GroupUI.MoneyScale.enabled = false;
                    GroupUI.GameMoney.color = Color.white;
                    GroupUI.GameMoney.gameObject.transform.localScale = Vector3.one;

                    UpdateValue = true;
                }
            }
            // A zero rate would never move the count, so it snaps to the stored amount.
            if (AddMoney == 0f)
            {
                PastMoney = Singleton<GameManager>.Instance.GameMoney;
                GroupUI.MoneyScale.enabled = false;
                GroupUI.GameMoney.color = Color.white;
                GroupUI.GameMoney.gameObject.transform.localScale = Vector3.one;

                UpdateValue = true;
            }

            string trnasStr = string.Format("{0:n0}", PastMoney);
            UIHelper.SetLabelText(GroupUI.GameMoney, trnasStr);
        }
    }

    private void UpdateCash()
    {
        // No step once the shown cash matches the stored cash.
        if(PastCash == Singleton<GameManager>.Instance.Cash)
        {
            return;
        }
        // Truncation holds small rates at zero for a while: with AddCash at 0.5, the steps stay 0
        // until CashTime reaches 2 s.
        PastCash += (long)(AddCash * (CashTime += Time.deltaTime));
        if (AddCash >= 0)
        {
            if (PastCash >= Singleton<GameManager>.Instance.Cash)
            {
                PastCash = Singleton<GameManager>.Instance.Cash;
            }
        }
        else if (AddCash < 0)
        {
            if (PastCash <= Singleton<GameManager>.Instance.Cash)
            {
                PastCash = Singleton<GameManager>.Instance.Cash;
            }
        }

        // A zero rate cannot reach the target, so the count snaps to it.
        if (AddCash == 0f)
        {
            PastCash = Singleton<GameManager>.Instance.Cash;
        }
        string trnasStr = string.Format("{0:n0}", PastCash);
        UIHelper.SetLabelText(GroupUI.Cash, trnasStr);
    }
	
	
	public void SetUserExpValue(long Exp)
	{
	}
            
    #region user value
    /// <summary>
    /// Clamps the stored stress to the range 0 to 100 before showing it. As in
    /// SetUserStressValue(long), the fill is inverted.
    /// </summary>
    public void SetUserStressValue()
    {

        if (Singleton<GameManager>.Instance.PlayerData.StressValue >= 100)
        {
            Singleton<GameManager>.Instance.PlayerData.StressValue = 100;
        }
        if (Singleton<GameManager>.Instance.PlayerData.StressValue <= 0)
        {
            Singleton<GameManager>.Instance.PlayerData.StressValue = 0;
        }
        float StrValue = 1f - ((float)Singleton<GameManager>.Instance.PlayerData.StressValue / 100f);
        GroupUI.StressValue.fillAmount = StrValue;
    }

    /// <summary>
    /// Clamps the stored luck to 0 to 100. The fill is not inverted: luck 40 gives 0.4.
    /// </summary>
    public void SetUserLuckyValue()
    {
        if (Singleton<GameManager>.Instance.PlayerData.LuckyValue >= 100)
        {
            Singleton<GameManager>.Instance.PlayerData.LuckyValue = 100;
        }
        if (Singleton<GameManager>.Instance.PlayerData.LuckyValue <= 0)
        {
            Singleton<GameManager>.Instance.PlayerData.LuckyValue = 0;
        }
        float StrValue = (float)Singleton<GameManager>.Instance.PlayerData.LuckyValue / 100f;
        GroupUI.LuckyValue.fillAmount = StrValue;
    }
    #endregion
    void Update()
    {
        // Nothing is drawn until GameManager has player data.
        if (Singleton<GameManager>.Instance.PlayerData == null)
            return;

        UpdateAfterEffect();
        UpdateExp();
        // The after-effect and experience steps run above this return, so they keep going while
        // money and cash are idle.
        if (UpdateValue)
            return;

        UpdateGameMoney();
        UpdateCash();
    }

    /// <summary>
    /// Steps Past toward Cur by AddPoint times the accumulated FatorTime, and shows the result on
    /// an optional bar and label on the same 0 to 100 scale.
    /// </summary>
    private void Factor_Update(ref long Past, long Cur, ref float FatorTime, ref UISprite Progress, ref UILabel Value, float AddPoint)
    {
        long DiffFactor = Cur - Past;
        // A zero step returns before anything changes, so the widgets keep their current values.
        if (AddPoint == 0)
        { return; }

        Past += (long)(AddPoint * (FatorTime += Time.deltaTime));
        if ((DiffFactor > 0 && Past >= Cur) || (DiffFactor < 0 && Past <= Cur)) //same total add
        {
            // On arrival the widgets show Cur exactly, while Past is left at -1 and FatorTime is
            // reset to 0.
            Past = -1;
            FatorTime = 0;
            if (Progress != null)
            { Progress.fillAmount = (float)Cur / 100f; }
            if (Value != null)
            { UIHelper.SetLabelText(Value, Cur.ToString() + " / 100 "); }
        }
        else
        {
            if (Progress != null)
            { Progress.fillAmount = (float)Past / 100f; }
            if (Value != null)
            { UIHelper.SetLabelText(Value, Past.ToString() + " / 100 "); }
        }
    }

}
