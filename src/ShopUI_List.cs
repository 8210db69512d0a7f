/*
 * Runs the shop's top menu panel. Three buttons and a toggle strip turn clicks into parameterless
 * events that a parent screen subscribes to. ShopUI_ListShow hides the panel, or shows it with a
 * scale-in animation. Handlers are wired in Start, so clicks raise nothing before the component
 * has started.
 */
using UnityEngine;
using System.Collections.Generic;

public class ShopUI_List : MonoBehaviour {
    public delegate void OnListEvent(List<int> List);
    public delegate void VoidEvent();

    public event VoidEvent SubListShowEvent;
    public delegate void OnVoidEvent();
    public event OnVoidEvent OnHealItemListEvent;
    public event OnVoidEvent OnCashItemListEvent;
    public event OnVoidEvent OnHomeGroupShowEvent;
    public event OnVoidEvent OnDiaryGroupShowEvent;

    [System.Serializable]
    public class ShopUI_ListGroup {
        public UIButton ThemaBtn;
        public UILabel ThemaLabel;
        public UISprite NewThemaSpr;
        public UIButton HealBtn;
        public UILabel HealLabel;
        public UISprite NewHealSpr;
        public UIButton CashBtn;
        public UILabel CashLabel;
        public UISprite NewCashSpr;
    };
    /// <summary>
    /// Inspector-assigned references. Start reads the three buttons and the three labels; a missing
    /// reference fails there.
    /// </summary>
    public ShopUI_List.ShopUI_ListGroup UIGroup;
    public ShopUI_Toggle UIToggleGroup;

    void Start() {
        UIHelper.RegisterUIButtonHandler(this.UIGroup.ThemaBtn, this.gameObject, OnThemaEvent);
        UIHelper.RegisterUIButtonHandler(this.UIGroup.HealBtn, this.gameObject, OnHealEvent);
        UIHelper.RegisterUIButtonHandler(this.UIGroup.CashBtn, this.gameObject, OnCashEvent);
        this.UIToggleGroup.OnSelectToggleEvent += new ShopUI_Toggle.OnStringEvent(this.OnSelectToggle);

        // When JapanValue is set, the button and toggle labels are replaced with fixed Japanese
        // text; otherwise they keep whatever the scene gives them.
        if (GameManager.Instance.JapanValue) {
            UIHelper.SetLabelText(this.UIGroup.ThemaLabel, "カスタマアイズ");
            UIHelper.SetLabelText(this.UIGroup.HealLabel, "キャラクター");
            UIHelper.SetLabelText(this.UIGroup.CashLabel, "ゴールド");
            UIHelper.SetLabelText(this.UIToggleGroup.UIGroup.Toggle_1Label, "家");
            UIHelper.SetLabelText(this.UIToggleGroup.UIGroup.Toggle_2Label, "ストア");
            UIHelper.SetLabelText(this.UIToggleGroup.UIGroup.Toggle_3Label, "日記帳");
        }
    }
    /// <summary>
    /// Only TOGGLE_1 and TOGGLE_3 raise events; any other toggle name does nothing here.
    /// </summary>
    private void OnSelectToggle(string Name) {
        if (Name.Equals("TOGGLE_1")) {
            if (OnHomeGroupShowEvent != null) OnHomeGroupShowEvent();
        }
        else if (Name.Equals("TOGGLE_3")) {
            if (OnDiaryGroupShowEvent != null) OnDiaryGroupShowEvent();
        }
    }
    public void ShopUI_ListShow(bool show = false) {
        // The toggle strip follows the panel's visibility in both directions.
        UIToggleGroup.gameObject.SetActive(show);
        if (show) {
            // Any earlier tween is destroyed and a fresh one is added, so each show replays the
            // 0.3 s grow from zero to full size; ignoreTimeScale false makes it follow
            // Time.timeScale.
            TweenScale UITween = this.gameObject.GetComponent<TweenScale>();
            if (UITween != null) Destroy(UITween);

            UITween = this.gameObject.AddComponent<TweenScale>();
            UITween.from = Vector3.zero;
            UITween.to = Vector3.one;
            UITween.duration = 0.3f;
            UITween.ignoreTimeScale = false;
        }
        this.gameObject.SetActive(show);
    }

    private void OnThemaEvent(GameObject Obj) { if (SubListShowEvent != null) SubListShowEvent(); }
    private void OnHealEvent(GameObject Obj) { if (OnHealItemListEvent != null) OnHealItemListEvent(); }
    private void OnCashEvent(GameObject Obj) { if (OnCashItemListEvent != null) OnCashItemListEvent(); }

    // Update is called once per frame
    void Update() { }
}
