/*
 * Picks weighted events from a probability table chosen by name and reports each pick through
 * events. InitPackageEventList finds the GameManager table whose SubName matches, builds one
 * ProbEventData per row with a weight taken from the player's HP, stress and luck, and sums the
 * weights into TotalProb. PullEventData and InitDirectionEndProbSuffle then draw through
 * ProbSuffle. A drawn EventID of 1, or no row chosen, clears the list and raises
 * OnChangeStateEventHandler with the slot reached. Any other ID goes to
 * OnSuffleReturnEventHandler. ReCalcProbData recomputes the weights from current player stats.
 */
using UnityEngine;
using System.Collections.Generic;
using JetBrains.Annotations;


public class EventManager : Singleton<EventManager> {
    public ProbTableManager CurManager;
    public List<ProbEventData> ProbDataManager = new List<ProbEventData>();

    /// <summary>
    /// Sum of all CalcProb values. ProbSuffle truncates it to an int and uses it as the range of
    /// its first draw.
    /// </summary>
    protected float TotalProb;
    protected float CurEventMaxValue;

    private List<SharedData.PROB_TYPE> PoolList = new List<SharedData.PROB_TYPE>();

    public delegate void OnEventData(EventDataDesc Desc, int Slot, string SelectString);
    public event OnEventData OnPullEventHandler;

    public class ProbEventData {
        public ProbTableDesc Desc;
        public SharedData.PROB_TYPE Type;
        public float CalcProb;
    }

    public delegate void OnSelectRewardEvent(int EventID);
    public event OnSelectRewardEvent OnSelectRewardEventHandler;

    public event OnSelectRewardEvent OnSuffleReturnEventHandler;

    public delegate void OnIntEvent(int Slot);
    public event OnIntEvent OnChangeStateEventHandler;

    /// <summary>
    /// Clearing first keeps rows from a previous table from piling up. If no table matches,
    /// CurManager becomes null, the list stays empty and state 0 is reported, so a later
    /// PullEventData returns false.
    /// </summary>
    public void InitPackageEventList(string SubName) {
        if (this.ProbDataManager.Count != 0) {
            this.PacakgeEventListClear();
        }

        this.CurManager = Singleton<GameManager>.Instance.ProbTableList.Find(
            delegate (ProbTableManager temp) {
                return temp.SubName.Equals(SubName);
            });

        if (this.CurManager == null) {
            Debug.Log("ProbTable Missing : " + SubName);
            if (this.OnChangeStateEventHandler != null) {
                this.OnChangeStateEventHandler(0);
            }
            return;
        }
        this.TotalProb = 0;
        for (int Index = 0; Index < this.CurManager.ProbDataList.Count; Index++) {
            ProbEventData Data = new ProbEventData();

            Data.Desc = this.CurManager.ProbDataList[Index];
            Data.CalcProb = this.CalcProb(this.CurManager.ProbDataList[Index]);

            TotalProb += Data.CalcProb;

            this.ProbDataManager.Add(Data);
        }
        Debug.Log("TotalProb : " + TotalProb.ToString());
    }

    /// <summary>
    /// Same draw as PullEventData but without the empty-list check. With no rows, ProbSuffle
    /// returns 1, so the ending path runs with slot 0.
    /// </summary>
    public void InitDirectionEndProbSuffle() {
        int ReturnSlot = 0;
        int Suffle = ProbSuffle(out ReturnSlot);
        
        if (Suffle == 1) {
            PacakgeEventListClear();
            CurManager = null;

            //엔딩 선언
            if (this.OnChangeStateEventHandler != null) {
                this.OnChangeStateEventHandler(ReturnSlot);
            }

            return;
        }

        if (OnSuffleReturnEventHandler != null) {
            OnSuffleReturnEventHandler(Suffle);
        }
    }
    
    public void ReCalcProbData() {
        TotalProb = 0;
        for(int i = 0; i < ProbDataManager.Count; i++) {
            var prob = ProbDataManager[i];
            // Row i of ProbDataManager must line up with row i of CurManager.ProbDataList, as
            // InitPackageEventList builds them in the same order.
            prob.CalcProb = CalcProb(CurManager.ProbDataList[i]);
            TotalProb += prob.CalcProb;
        }
    }

    private float CalcProb(ProbTableDesc Desc) {
        RS_ClientUser_Info Info = Singleton<GameManager>.Instance.PlayerData;

        // Linear weight: the base plus stat-scaled terms. For example, Main 10, HP_Prob 0.5 with
        // HP 20, Stress_Prob -0.2 with stress 10 and Lucky_Prob 0 give 10 + 10 - 2 = 18. Negative
        // coefficients can push a weight to zero or below.
        float result = Desc.Main_Prob + (Desc.HP_Prob * Info.HP_Value + Desc.Stress_Prob * Info.StressValue + Desc.Lucky_Prob * Info.LuckyValue);
        return result;
    }

    public void PacakgeEventListClear() {
        this.ProbDataManager.Clear();
    }

    /// <summary>
    /// Walks the rows in order. For each row it draws an int in [0, Prob) and takes the row if the
    /// draw is at most the row's weight; otherwise it subtracts the draw from Prob, with a floor of
    /// 1. For example, with weights 10 and 20 (total 30), a first draw of 14 skips row 0, Prob
    /// becomes 16, and row 1 wins for any draw up to 15. If every row is skipped, it returns 1 with
    /// ReturnSlot on the last index.
    /// </summary>
    private int ProbSuffle(out int ReturnSlot) {
        int Prob = (int)this.TotalProb;
        int Slot = 0;
        ReturnSlot = 0;
        foreach (var Data in this.ProbDataManager) {
            int PickOutEvent = Random.Range(0, Prob);
            ReturnSlot = Slot;
            if (PickOutEvent <= Data.CalcProb) {
                return Data.Desc.EventID;
            }

            Prob -= PickOutEvent;

            if (Prob <= 0) {
                Prob = 1;
            }
            Slot += 1;
        }
        return 1;
    }

    public bool PullEventData() {
        // Returns false only when no rows are loaded. Any draw, ending or not, returns true.
        if (this.ProbDataManager.Count == 0) return false;

        int ReturnSlot = 0;

        int Suffle = this.ProbSuffle(out ReturnSlot);
        if (Suffle == 1) {
            PacakgeEventListClear();
            CurManager = null;

            //엔딩 선언
            if (this.OnChangeStateEventHandler != null) {
                this.OnChangeStateEventHandler(ReturnSlot);
            }
        } else {
            if (this.OnSuffleReturnEventHandler != null) {
                this.OnSuffleReturnEventHandler(Suffle);
            }

        }

        return true;
    }

    public bool SelectRewardEvent(int EventID, int SelectID) {
        return false;
    }

}
