/*
 * Shows a round's result panel. SetResultData fills the HP and stress labels and colors changes
 * for the worse red. If the round was cleared, it also prepares a spinning, growing badge that
 * stays hidden until ExitShow. The OK button hides the badge and raises ResultEventHandler.
 */
using UnityEngine;
using System.Collections.Generic;

public class ResultUI : MonoBehaviour {

    public delegate void OnVoidEvent();
    public event OnVoidEvent ResultEventHandler;

    [System.Serializable]
    public class ResultDataGroup
    {
        public UILabel Comment;

        public UIButton OkBtn;

        public UILabel HPCLabel;
        public UILabel HPRLabel;
        public UILabel StressCLabel;
        public UILabel StressRLabel;

        public UILabel LuckyCLabel;
        public UILabel LuckyRLabel;

        public UISprite GoodSpr;
    }

    public ResultDataGroup UIGroup;

    /// <summary>
    /// Set by SetResultData; ExitShow reveals the badge only when this is true.
    /// </summary>
    public bool GoodClear = false;

    void Start()
    {
        UIHelper.RegisterUIButtonHandler(UIGroup.OkBtn, this.gameObject, OnOkEvent, UIButtonMessage.Trigger.OnRelease);
    }

    public void ResultUIShow(bool Show = false)
    {
        if (Show)
        {
            // The panel starts at zero scale, and a fresh TweenScale, replacing any earlier one,
            // grows it to full size in 0.3 seconds.
            gameObject.transform.localScale = Vector3.zero;


            TweenScale scale = gameObject.GetComponent<TweenScale>();

            if (scale != null)
            {
                Destroy(scale);
            }
            scale = gameObject.AddComponent<TweenScale>();
            scale.from = Vector3.zero;
            scale.to = Vector3.one;
            scale.duration = 0.3f;
            scale.ignoreTimeScale = false;
        }

        gameObject.SetActive(Show);
    }

	public void ExitShow()
	{
		if (GoodClear)
		{
            UIGroup.GoodSpr.gameObject.SetActive(true);
		}

		UIGroup.OkBtn.gameObject.SetActive(true);

    }

    /// <summary>
    /// Past values go to the C labels and new values to the R labels through CheckLabel. HP turns
    /// red when it fell, and stress turns red when it rose.
    /// </summary>
    public void SetResultData(Dir_Data.ResultData Data, bool Clear)
    {
        UIHelper.SetLabelText(UIGroup.HPCLabel, Data.PastHP.ToString());
        UIHelper.SetLabelText(UIGroup.StressCLabel, Data.PastStress.ToString());

        CheckLabel(UIGroup.HPRLabel, Data.PastHP, Data.HP, true);
        CheckLabel(UIGroup.StressRLabel, Data.PastStress, Data.Stress);

        GoodClear = Clear;
        if (Clear)
        {
            TweenScale scale = UIGroup.GoodSpr.gameObject.GetComponent<TweenScale>();

            if (scale != null)
            {
                Destroy(scale);
            }

            scale = UIGroup.GoodSpr.gameObject.AddComponent<TweenScale>();
            scale.from = Vector3.zero;
            scale.to = Vector3.one;
            scale.duration = 0.3f;
            scale.ignoreTimeScale = false;

            TweenRotation rotation = UIGroup.GoodSpr.gameObject.GetComponent<TweenRotation>();

            if (rotation != null)
            {
                Destroy(rotation);
            }

            // The badge spins from -350 degrees on z to rest over 0.7 seconds while scaling in
            // over 0.3 seconds. When the spin ends, BadgeLandedCallback plays two sound effects.
            rotation = UIGroup.GoodSpr.gameObject.AddComponent<TweenRotation>();
            rotation.from = new Vector3(0, 0,-350);
            rotation.to = Vector3.zero;
            rotation.duration = 0.7f;
            rotation.ignoreTimeScale = false;


            rotation.onFinished.Add(new EventDelegate(this.BadgeLandedCallback));

            // The badge is hidden after its tweens are set up, and ExitShow reveals it later.
            UIGroup.GoodSpr.gameObject.SetActive(false);
        }
        ResultUIShow(true);
    }

    void BadgeLandedCallback()
    {
        Singleton<GameManager>.Instance.GameSoundManager.EffSoundPlay("thud_3", 0.9f);
        Singleton<GameManager>.Instance.GameSoundManager.EffSoundPlay("success", 0.9f);
    }

    /// <summary>
    /// Prefixes the value with an NGUI color tag, red when the change is worse and white otherwise.
    /// With LowerIsWorse, 80 to 65 gives [ff0000]65 and 80 to 90 gives [ffffff]90. Without it the
    /// test is reversed, and an unchanged value is white either way.
    /// </summary>
    private void CheckLabel(UILabel Label, int CurValue, int ResultValue, bool LowerIsWorse = false)
    {
        string Exchange = string.Empty;
        if (LowerIsWorse)Exchange = CurValue > ResultValue ? "[ff0000]" : "[ffffff]";
        else Exchange = CurValue < ResultValue ? "[ff0000]" : "[ffffff]";

        UIHelper.SetLabelText(Label, Exchange + ResultValue);
    }

    public void ResultComment(string Comment)
    {
        UIHelper.SetLabelText(UIGroup.Comment, Comment);
    }

    public void OnOkEvent(GameObject Obj)
    {
        UIGroup.GoodSpr.gameObject.SetActive(false);

        if (ResultEventHandler != null)
            ResultEventHandler();
    }
}
