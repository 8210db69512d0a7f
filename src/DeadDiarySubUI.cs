/*
 * Runs a sub-panel with a title, a day-count line, three list buttons and a three-way toggle bar,
 * and re-raises their clicks as parameterless events. Start registers the click handlers and the
 * toggle bar subscriptions and sets the title from GameManager's JapanValue. In Japanese mode it
 * also overwrites the button and toggle labels directly. MaxLiveLabel fills the number and caption
 * labels, and DlgShow shows or hides the panel with a scale-in tween.
 */
using UnityEngine;

public class DeadDiarySubUI : MonoBehaviour {
    
    /// <summary>
    /// Inspector-assigned references. Start needs the buttons, their labels and the title label,
    /// and MaxLiveLabel needs MainNumberLabel and SubLabel.
    /// </summary>
    [System.Serializable]
    public class SubDataGroup {
        public UILabel TitleLabel;
        public UILabel MainNumberLabel;
        public UILabel SubLabel;

        public UIButton MorningBtn;
        public UILabel MorningLabel;
        public UIButton AfterNoonBtn;
        public UILabel AfterNoonLabel;
        public UIButton NightBtn;
        public UILabel NightLabel;

    }

    
    public delegate void VoidEvent();
    public event VoidEvent OnMorningListEvent;
    public event VoidEvent OnAfterListEvent;
    public event VoidEvent OnNightListEvent;
    public event VoidEvent OnReturnHomeEvent;

    public SubDataGroup UIGroup;
    public ShopUI_Toggle UIToggleGroup;

    public event VoidEvent OnQuestGroupShowEvent;
    public event VoidEvent OnAchievementGroupShowEvent;
    
    private void Start() {
        UIHelper.RegisterUIButtonHandler(UIGroup.MorningBtn, gameObject, OnMorningBtnEvent, UIButtonMessage.Trigger.OnClick);
        UIHelper.RegisterUIButtonHandler(UIGroup.AfterNoonBtn, gameObject, OnAfterNoonBtnEvent, UIButtonMessage.Trigger.OnClick);
        UIHelper.RegisterUIButtonHandler(UIGroup.NightBtn, gameObject, OnNightEvent, UIButtonMessage.Trigger.OnClick);

        // The title is set in both languages, unlike the button and toggle labels below, which
        // change only in Japanese mode.
        UIHelper.SetLabelText(UIGroup.TitleLabel, Singleton<GameManager>.Instance.JapanValue ? "デスノート" : "사망일지");

        UIToggleGroup.OnSelectToggleEvent += OnSelectToggle;
        UIToggleGroup.OnHomeEvent += OnHomGroupEvent;

        if (Singleton<GameManager>.Instance.JapanValue) {
            UIHelper.SetLabelText(UIGroup.MorningLabel, "朝");
            UIHelper.SetLabelText(UIGroup.AfterNoonLabel, "昼");
            UIHelper.SetLabelText(UIGroup.NightLabel, "夜");
            // Toggle captions are written straight into the toggle group's UIGroup label fields,
            // not through its label methods.
            UIHelper.SetLabelText(UIToggleGroup.UIGroup.Toggle_1Label, "デスノート");
            UIHelper.SetLabelText(UIToggleGroup.UIGroup.Toggle_2Label, "クエスト");
            UIHelper.SetLabelText(UIToggleGroup.UIGroup.Toggle_3Label, "業績");
        }
    }

    private void OnHomGroupEvent() {
        if (OnReturnHomeEvent != null) {
            OnReturnHomeEvent();
        }
    }

    /// <summary>
    /// Here TOGGLE_2 raises the quest event and TOGGLE_3 raises the achievement event. TOGGLE_1 and
    /// any other name are ignored, whereas CharUI_Sub_List maps TOGGLE_1 to the quest event.
    /// </summary>
    private void OnSelectToggle(string Name) {
        if (Name.Equals("TOGGLE_2")) {
            if (OnQuestGroupShowEvent != null) {
                OnQuestGroupShowEvent();
            }
            return;
        }

        if (Name.Equals("TOGGLE_3")) {
            if (OnAchievementGroupShowEvent != null) {
                OnAchievementGroupShowEvent();
            }
            return;
        }

    }

    /// <summary>
    /// The button handlers ignore the clicked object. Each raises its event only when it has
    /// subscribers.
    /// </summary>
    private void OnMorningBtnEvent(GameObject Obj) {
        if (OnMorningListEvent != null) {
            OnMorningListEvent();
        }
    }

    private void OnAfterNoonBtnEvent(GameObject Obj) {
        if (OnAfterListEvent != null) {
            OnAfterListEvent();
        }
    }

    private void OnNightEvent(GameObject Obj) {
        if (OnNightListEvent != null) {
            OnNightListEvent();
        }
    }

    /// <summary>
    /// Prefixes the number with the color tag [0099ff], so the label shows it in blue; for example,
    /// 12 becomes "[0099ff]12". The caption label is chosen by JapanValue.
    /// </summary>
    public void MaxLiveLabel(int LiveDay) {
        UIHelper.SetLabelText(UIGroup.MainNumberLabel, "[0099ff]" + LiveDay.ToString());
        UIHelper.SetLabelText(UIGroup.SubLabel, (Singleton<GameManager>.Instance.JapanValue ? "日の間起きたこと" : "일 동안 일어난 일"));
    }

    /// <summary>
    /// Works like CharUI_Sub_List.DlgShow. The default false hides the panel. Showing replaces any
    /// TweenScale with a new 0.3-second zero-to-one scale tween so the pop-in plays again, and the
    /// panel's active state is set last.
    /// </summary>
    public void DlgShow(bool Show = false) {
        UIToggleGroup.gameObject.SetActive(Show);

        if (Show) {
            var Tween = this.gameObject.GetComponent<TweenScale>();
            if (Tween != null) {
                GameObject.Destroy(Tween);
            }

            Tween = this.gameObject.AddComponent<TweenScale>();
            Tween.from = Vector3.zero;
            Tween.to = Vector3.one;
            Tween.duration = 0.3F;
            Tween.ignoreTimeScale = false;
        }

        this.gameObject.SetActive(Show);
    }
}
