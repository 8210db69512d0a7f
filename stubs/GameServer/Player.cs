// Stand-in for the game's web server: the state it keeps for one player account.
using System.Collections.Generic;

namespace GameServer
{
    public enum DayState { Playing, Dead, DayDone }

    public class QuestState { public int Id; public int Active; }

    public class Player
    {
        public int Id;
        public string Nickname = "";
        public string ConnectModel = "";
        public bool GroupDataInitialized;   // INIT_GROUPDATA called
        public int Level = 1;
        public int Exp;                     // exp inside the current level
        public int Rank = 1;
        public int HP = 100;
        public int Stress;
        public int Money;
        public int Cash;
        public int LiveDay;
        public int BestLiveDay;
        public int TutorialNumber = 1;
        public int CalcRewardValue = 1;     // 1 = no level compensation owed

        // Where the player is in the day.
        public int CurrentGroup;
        public int CurrentPackage;          // 0 = none chosen
        public int CurrentEvent;            // 0 = none drawn
        public DayState State = DayState.Playing;
        public int DayStars;                // stars of the results picked today

        // A death waiting for RESTART_GAME (or a revival).
        public int DeadEventId;
        public int DeadExp;
        public int DeadReward;
        public bool DeadOnLastGroup;

        // Counters the quests and rewards read.
        public int QuestLiveCount;
        public int QuestDeadCount;
        public int QuestStarCount;
        public int QuestEventCount;
        public int QuestRewardCount;        // one-day rewards taken (ADDREWARDCOUNT quests)
        public int EventReward;             // gathered event reward, paid by EVENT_ADDREWARD
        public int RewardEventCount;        // EVENT_ADDREWARD payouts taken
        public int OneDayReward;            // bonus of the last survived day, paid by ONE_DAY_REWARD

        public List<QuestState> Quests = new List<QuestState>();
        public List<int> Items = new List<int>();
        public Dictionary<int, int> Themes = new Dictionary<int, int>();   // package id -> theme level
        public List<int> DeadList = new List<int>();                       // event ids died in
        public List<string> UsedCodes = new List<string>();
    }
}
