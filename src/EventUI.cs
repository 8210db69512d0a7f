/*
 * Shows a grid of choice slots, which are SelectComp prefab instances, and lets the player pick
 * one. The RefreshDataList and RefreshPackageList methods reuse the slots in EventList and create
 * more from a Resources prefab when a list is long enough, then fill in labels, sprites, enabled
 * state and, for result-based choices, stars and a percentage. RegisterEventListEvent hooks a
 * click handler onto each slot that exists at that moment, so it must run after the refresh that
 * creates the slots. A click copies that slot's SubName to every slot and raises OnDirSelectEvent
 * with the slot number. CenterList scrolls the view to the middle of the visible slots.
 */
using System.Collections.Generic;
using UnityEngine;
using static Dir_Data;

//----------------------------------------------
// EventUIControl
//----------------------------------------------
public class EventUI : MonoBehaviour
{
    /// <summary>
    /// CenterList uses a Center member that this group inherits from SharedData.DragViewData.
    /// </summary>
    [System.Serializable]
    public class EventUIGroup : SharedData.DragViewData
    {
        public UIGrid SelectGrid;
        public UILabel SelectTitleLabel;

        //--------------------------------
        // パス機能
        //--------------------------------
        public UIButton PassBtn;
        public UILabel PassLabel;

        /// <summary>
        /// No code here removes slots from this list, so it only grows. Surplus slots are hidden
        /// and reused on the next refresh.
        /// </summary>
        public List<SelectComp> EventList = new List<SelectComp>();
    }
    public EventUIGroup UIGroup;    

    public delegate void OnIntEvent(int Slot, string SubName, string StoryUILabel);

    public delegate void OnVoideEvent();

    public delegate void OnSlotEvent(int Slot);

    public event OnIntEvent OnSelectEventHandler;

    /// <summary>
    /// Raised by OnSelectEvent with the Slot value of the clicked SelectComp.
    /// </summary>
    public event OnSlotEvent OnDirSelectEvent;


    /// <summary>
    /// Loads and instantiates the prefab on each call. The refresh loops index EventList[ii] right
    /// after this, so the prefab must load and carry a SelectComp, or that index is out of range.
    /// </summary>
    private void AddEventData()
    {
        Object obj = Resources.Load("PrefabData/UI_Comp/SelectEventGroup");
        GameObject go = Instantiate(obj) as GameObject;

        if (go == null)
            return;

        go.transform.parent = UIGroup.SelectGrid.transform;
        // Assigning transform.parent keeps the world scale, so the local scale is reset to match
        // the grid.
        go.transform.localScale = new Vector3(1, 1, 1);

        SelectComp comp = go.GetComponent<SelectComp>();

        if (comp != null)
        {
            UIGroup.EventList.Add(comp);
        }
    }

    /// <summary>
    /// Show defaults to false, so a call with no argument hides the pass button.
    /// </summary>
    public void PassBtnShow(bool Show = false)
    {
        UIGroup.PassBtn.gameObject.SetActive(Show);
    }

    //-----------------------
    // イベント一覧をクリア
    //-----------------------
    public void ClearEventList()
    {
        for (int ii = 0; ii < UIGroup.EventList.Count; ii++)
        {
            UIHelper.SetLabelText(UIGroup.EventList[ii].Title, string.Empty);
            UIGroup.EventList[ii].SubName = null;
        }
    }

    public void SetEventListPackage(string SubName)
    {
        for (int ii = 0; ii < UIGroup.EventList.Count; ii++)
        {
            UIGroup.EventList[ii].SubName = SubName;
        }
    }

    //-----------------
    // 選択データの設定
    //-----------------
    public void SetPackageData(int PackageID, string SubName)
    {
    }
    
    public void SetEventData(int EventID)
    {
    }

    //-----------------
    // イベントをリスト化
    //-----------------
    public void RefreshDataList(List<SelectData> List, int CurEventID = -1)
    {
        // At six or more entries the loop runs over the list and creates missing slots. Below six
        // it runs over the existing slots only, so no slot is created and the extra slots are
        // hidden. For example, 3 entries and 8 slots gives 8 passes, and slots 3 to 7 are hidden.
        int listSize = List.Count >= 6 ? List.Count : UIGroup.EventList.Count;

        for (int ii = 0; ii < listSize; ii++)
        {
            if (UIGroup.EventList.Count <= ii)
            {
                AddEventData();
            }
            else if (List.Count <= ii)
            {
                UIGroup.EventList[ii].gameObject.SetActive(false);
                continue;
            }

            UIHelper.SetLabelText(UIGroup.EventList[ii].EventLable, List[ii].SelectString);
            UIGroup.EventList[ii].GroupSelectObjShow(false);
            if (GameManager.Instance.PlayerPackageList != null)
            {
                // PackageList is indexed by the row number, so it must have at least as many
                // entries as there are rows. Only an ActiveValue of exactly 1 enables the button.
                UIGroup.EventList[ii].Button.isEnabled = GameManager.Instance.PlayerPackageList.PackageList[ii].ActiveValue == 1 ? true : false;
            }
            else
            {
                UIGroup.EventList[ii].Button.isEnabled = true;
            }
            UIGroup.EventList[ii].StoryLabel = List[ii].SelectString;
            
            //--------------------------------
            // 0の場合は選択不可にする
            //--------------------------------
            if (List[ii].SelectString.Equals("0"))
            {
                UIGroup.EventList[ii].NumberSpr.SetActive(false);
                SetChangeSpr(UIGroup.EventList[ii].Button, "button_choice_02");
                UIGroup.EventList[ii].Button.isEnabled = false;
                UIGroup.EventList[ii].EventLable.gameObject.SetActive(false);
                UIGroup.EventList[ii].StarGroupShow(false);
            }
            else
            {
                UIGroup.EventList[ii].NumberSpr.SetActive(true);
                SetChangeSpr(UIGroup.EventList[ii].Button, "button_choice");
                UIGroup.EventList[ii].EventLable.gameObject.SetActive(true);
                UIGroup.EventList[ii].StarGroupShow(true);

                //-------------------------
                // 生存率を表示
                //-------------------------
                ResultTableDesc ResDesc = GameManager.Instance.ResultTableManager.GetResultDataDesc(List[ii].ResultIndex);
                // If there is no result row, the stars and percentage label are left as they were
                // from the slot's earlier use.
                if (ResDesc != null)
                {
                    UIGroup.EventList[ii].EnableStarCount(ResDesc.StarCount);

                    EventDataDesc iEventDesc = GameManager.Instance.EventTableManager.GetEventDataDesc(CurEventID);
                    // A null event, which is the case for the default CurEventID of -1 if no row
                    // matches, hides the percentage and stars in the same way a QUIZ theme does.
                    if (iEventDesc != null && iEventDesc.Thema.Equals("QUIZ") == false)
                    {
                        int CurLevel = (int)GameManager.Instance.PlayerData.Level;   
                        
                        // CSVの生存率を計算ふくめる
                        float iPer = ResDesc.DeadCheck;                         
                        // クイズ報酬分を加算する
                        iPer += Mathf.Pow(GameManager.Instance.RewardEventCount, 0.6f) * 1000;

                        // 最大値を設定
                        float InputMax = 1000000;

                        // その割合を計算
                        float Percent = (iPer / InputMax) * 100;

                        // 最終の計算式はプレイヤーレベル * 0.02
                        Percent -= CurLevel * 0.02f;
                        // At level 10 the result is 5.8 - 0.2 = 5.6. Negative results are clamped
                        // to 0 here.
                        if (Percent <= 0)
                        {
                            Percent = 0;
                        }

                        // The int cast truncates, so 5.6 is shown as 5.
                        UIGroup.EventList[ii].SetDeadPerLabel((int)Percent);
                        UIGroup.EventList[ii].DeadPerLabel.gameObject.SetActive(true);
                    }
                    else
                    {
                        UIGroup.EventList[ii].DeadPerLabel.gameObject.SetActive(false);
                        UIGroup.EventList[ii].StarGroupShow(false);
                    }
                }
            }
            
            UIGroup.EventList[ii].gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// The button is disabled and then enabled again so that it re-runs its enable handling with
    /// the new sprite names. One name is used for all four states.
    /// </summary>
    public void SetChangeSpr(UIButton Btn, string name)
    {
        Btn.enabled = false;
        Btn.normalSprite = name;
        Btn.pressedSprite = name;
        Btn.hoverSprite = name;
        Btn.disabledSprite = name;
        Btn.enabled = true;
    }

    //-----------------
    // イベントをリスト化
    //-----------------
    public void RefreshDataList(List<string> List)
    {
        int listSize = List.Count >= 6 ? List.Count : UIGroup.EventList.Count;

        for (int ii = 0; ii < listSize; ii++)
        {
            if (UIGroup.EventList.Count <= ii)
            {
                AddEventData();
            }
            else if (List.Count <= ii)
            {
                UIGroup.EventList[ii].gameObject.SetActive(false);
                continue;
            }

            UIHelper.SetLabelText(UIGroup.EventList[ii].EventLable, List[ii]);
            UIGroup.EventList[ii].GroupSelectObjShow(false);
            if (GameManager.Instance.PlayerPackageList != null)
            {
                UIGroup.EventList[ii].Button.isEnabled = GameManager.Instance.PlayerPackageList.PackageList[ii].ActiveValue == 1 ? true : false;
            }
            else
            {
                UIGroup.EventList[ii].Button.isEnabled = true;
            }
            UIGroup.EventList[ii].StoryLabel = List[ii];
            
            //--------------------------------
            // 0の場合は選択不可にする
            //--------------------------------
            if (List[ii].Equals("0"))
            {
                UIGroup.EventList[ii].NumberSpr.SetActive(false);
                SetChangeSpr(UIGroup.EventList[ii].Button, "button_choice_02");
                UIGroup.EventList[ii].Button.isEnabled = false;
                UIGroup.EventList[ii].EventLable.gameObject.SetActive(false);
                UIGroup.EventList[ii].StarGroupShow(false);
            }
            else
            {
                UIGroup.EventList[ii].NumberSpr.SetActive(true);
                SetChangeSpr(UIGroup.EventList[ii].Button, "button_choice");
                UIGroup.EventList[ii].EventLable.gameObject.SetActive(true);
                UIGroup.EventList[ii].StarGroupShow(true);
            }
            
            UIGroup.EventList[ii].gameObject.SetActive(true);
        }
    }

    //------------------
    // タイトル
    //------------------
    public void SetTitleName(string TitleName)
    {
        UIHelper.SetLabelText(UIGroup.SelectTitleLabel, TitleName);

        // When JapanValue is false, the pass label keeps its current text.
        if (GameManager.Instance.JapanValue)
        {
            UIHelper.SetLabelText(UIGroup.PassLabel, "パス券");
        }

    }

    //----------------------
    // 課金パッケージをリスト化
    //----------------------
    public void RefreshPackageList(List<int> List, bool Package)
    {
        // The threshold here is five entries, not six as in the choice lists. Each id must resolve
        // to a package row, because pDesc is used without a null check.
        int listSize = List.Count >= 5 ? List.Count : UIGroup.EventList.Count;

        for (int ii = 0; ii < listSize; ii++)
        {
            if (UIGroup.EventList.Count <= ii)
            {
                AddEventData();
            }
            else if (List.Count <= ii)
            {
                UIGroup.EventList[ii].gameObject.SetActive(false);
                continue;
            }

            PackageDataDesc pDesc = GameManager.Instance.PackageTableManager.GetPackageDataDesc(List[ii]);

            UIGroup.EventList[ii].SubName = pDesc.PackageName;

            UIHelper.SetLabelText(UIGroup.EventList[ii].Title, pDesc.Name);
            // The cost is written, but the label and cost sprite are hidden just below, so the
            // value is only stored.
            UIHelper.SetLabelText(UIGroup.EventList[ii].Comment, pDesc.Cost.ToString());

            UIGroup.EventList[ii].CostSpr.gameObject.SetActive(false);
            UIGroup.EventList[ii].Comment.gameObject.SetActive(false);

            UIGroup.EventList[ii].StoryLabel = pDesc.Name;

            UIGroup.EventList[ii].gameObject.SetActive(true);
        }
    }


    //-------------------------------
    // パッケージリストをクリア
    //-------------------------------
    public void ClearEventDataList()
    {
        for (int ii = 0; ii < UIGroup.EventList.Count; ii++)
        {
            UIGroup.EventList[ii].gameObject.SetActive(false);
        }
    }

    //--------------------------
    // 選択肢数カウント＞センター移動
    //--------------------------
    public void CenterList()
    {        
        // Counts every active slot wherever it sits. The refresh methods leave the active slots
        // first, so this count marks where the visible run ends.
        int SelectCount = 0;

        for (int ii = 0; ii < UIGroup.EventList.Count; ii++)
        {
            if (UIGroup.EventList[ii].gameObject.activeSelf == true)
            {
                SelectCount++;
            }
        }        

        //--------------------
        // 中央を求める
        //--------------------
        int CenterIndex = Mathf.Max(SelectCount / 2 - 1, 0);
        UIGroup.Center.CenterOn(UIGroup.EventList[CenterIndex].gameObject.transform, false);
    }


    //---------------
    // 次の現場を表示
    //---------------
    public void RefreshEvent(
        ResultTableDesc Desc,        
        int Slot
        ,string SelectString
        )
    {
        // Fills one existing slot by index. Slot must already be within EventList. SubName comes
        // from the result's View, and the comment text is cleared.
        UIGroup.EventList[Slot].SubName = Desc.View;
        UIHelper.SetLabelText(UIGroup.EventList[Slot].Title, SelectString);
        UIHelper.SetLabelText(UIGroup.EventList[Slot].Comment, string.Empty);

        UIGroup.EventList[Slot].StoryLabel = Desc.Name;

        UIGroup.EventList[Slot].gameObject.SetActive(true);
    }

    //------------------
    // イベント箇所
    //------------------
    public void RegisterEventListEvent()
    {
        // Only slots already in EventList are covered. Slots created by a later refresh get no
        // handler from this call.
        foreach (SelectComp Comp in UIGroup.EventList)
        {
            UIHelper.RegisterUIButtonHandler(Comp.Button, gameObject, new UiButtonHandlerWithSender(OnSelectEvent), UIButtonMessage.Trigger.OnClick);
        }
    }

    private void OnSelectEvent(GameObject Obj)
    {
        // The handler receives the button object and expects the SelectComp on that button's
        // grandparent. Any other nesting returns early with no event raised.
        SelectComp Slot = Obj.transform.parent.parent.GetComponent<SelectComp>();
        if (Slot == null)
            return;
        
        // The clicked slot's SubName is applied to all slots before listeners run, so they see the
        // same package name on every slot.
        SetEventListPackage(Slot.SubName);

        if (OnDirSelectEvent != null)
        {
            OnDirSelectEvent(Slot.Slot);
        }
    }
}
