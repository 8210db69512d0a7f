/*
 * Runs a sub-panel with a title, three list buttons and a toggle bar, and turns their clicks into
 * parameterless events for other code to subscribe to. Start wires the three buttons and the
 * toggle bar's select and home events to private handlers, and switches texts to Japanese when
 * GameManager's JapanValue is true. Each handler raises its matching event only if it has a
 * subscriber. DlgShow shows or hides the panel and the toggle bar together, and replays a scale-up
 * tween each time the panel is shown.
 */
using UnityEngine;

public class CharUI_Sub_List : MonoBehaviour {

    /// <summary>
    /// Inspector-assigned references. Start dereferences the three buttons, their labels and the
    /// title label, so these must be set before the panel starts.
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

        // The title is always set. The three button labels are changed only under JapanValue, so
        // in the Korean case they keep the text already on them.
        string Char = "캐릭터";
        if (Singleton<GameManager>.Instance.JapanValue) {
            Char = "キャラクター";
            UIHelper.SetLabelText(UIGroup.MorningLabel, "ポーション");
            UIHelper.SetLabelText(UIGroup.AfterNoonLabel, "昇級試験");
            UIHelper.SetLabelText(UIGroup.NightLabel, "顔文字");
        }

        UIHelper.SetLabelText(UIGroup.TitleLabel, Char);

        // Toggle bar events go through the private handlers below, which re-raise them as this
        // class's own events.
        UIToggleGroup.OnSelectToggleEvent += OnSelectToggle;
        UIToggleGroup.OnHomeEvent += OnHomGroupEvent;
    }

    private void OnHomGroupEvent() {
        if (OnReturnHomeEvent != null) {
            OnReturnHomeEvent();
        }
    }

    /// <summary>
    /// Only TOGGLE_1, which raises the quest event, and TOGGLE_3, which raises the achievement
    /// event, are forwarded. TOGGLE_2 and any other name do nothing here.
    /// </summary>
    private void OnSelectToggle(string Name) {
        if (Name.Equals("TOGGLE_1")) {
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
    /// Sets a localized caption and a second string for each of the three toggles through the
    /// toggle group's methods, rather than writing the label fields directly.
    /// </summary>
    public void ToggleGroupChange() {
        UIToggleGroup.Toggel_1Label(Singleton<GameManager>.Instance.JapanValue ? "カスタマアイズ" : "꾸미기", "Button_theme");
        UIToggleGroup.Toggel_2Label(Singleton<GameManager>.Instance.JapanValue ? "キャラクター" : "캐릭터", "button_heal");
        UIToggleGroup.Toggel_3Label(Singleton<GameManager>.Instance.JapanValue ? "ゴールド" : "골드", "Button_crystal");
    }

    /// <summary>
    /// Show defaults to false, so DlgShow() hides the panel. When showing, any existing TweenScale
    /// is destroyed and a new one is added that scales from zero to one over 0.3 seconds, so the
    /// pop-in plays again each time. Because ignoreTimeScale is false, the tween follows game time.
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

        // The panel is activated or deactivated after the tween is set up. Hiding skips the tween
        // entirely.
        this.gameObject.SetActive(Show);
    }
}
