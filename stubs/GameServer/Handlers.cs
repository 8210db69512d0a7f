// Stand-in for the game's web server: one answer per request name the client sends, computed from the tables and the player's state.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace GameServer
{
    public partial class Server
    {
        // The stand-in's own rules (the tables hold no such numbers).
        public const int StartMoney = 5000;
        public const int HpLossPerStar = 2, StressPerStar = 2;   // moved by each result picked
        public const int EarnPerStar = 10;                       // money per star, times the theme level
        public const int EventRewardPerStar = 10;                // gathered for EVENT_ADDREWARD
        public const int EventExpPerStar = 10, DayExp = 50;      // exp: a survived result (at least one star's worth), a survived day
        public const int DayRewardPerLiveDay = 100;              // REWARD at the end of a day, and the ONE_DAY_REWARD bonus
        public const int DeadRewardPerLiveDay = 50, DeadExpBase = 20, DeadExpPerLiveDay = 10;
        public const int PassCostPerLevel = 100, RevivalCostPerLevel = 300;
        public const int MaxTutorial = 9;                        // the client ends the tutorial above 9
        public const int MaxGrade = 10;                          // LIVEGRADE = the day's stars, at most the top DayResultTable GRADE
        public const int MaxThemeLevel = 99;                     // the client refuses a theme level-up from 99 on

        Dictionary<string, object> Handle(string name, Dictionary<string, string> f, Session s)
        {
            switch (name)
            {
                case "AUTH_CHECKER": return Reply("", "DATA", PatchUrl);
                case "GUEST_LOGIN": return GuestLogin(f, s);
                case "AUTO_LOGIN": return AutoLogin(f, s);
                case "REFRESH": return Refresh(f, s);
                case "INAPP_CHECKER": return Reply("Err");       // no billing service behind it
            }
            Player p;
            if (!Players.TryGetValue(s.PlayerId, out p)) return Reply("ERR_NOLOGIN");
            switch (name)
            {
                case "GROUP_INFO": return p.GroupDataInitialized ? Reply("", "GROUP_ID", p.CurrentGroup) : Reply("ERR_INITDATA");
                case "INIT_GROUPDATA": return InitGroupData(p);
                case "USER_INFO": return UserInfo(p);
                case "QUEST_INFO": return QuestInfo(p);
                case "ITEM_INFO": return Reply("", "DATA", new List<int>(p.Items));
                case "DIARY_INFO": return p.DeadList.Count == 0 ? Reply("No DieList") : Reply("", "DATA", new List<int>(p.DeadList));
                case "GAME_START": return GameStart(p);
                case "SITE_EVENT": return SelectPackage(p, Int(f, "SITE"), false);
                case "PACKAGE_SELECT": return SelectPackage(p, Int(f, "SELECT_ID"), true);
                case "EVENT_SELECT": return EventSelect(p, Int(f, "SELECT_ID"), Int(f, "EVENT_ID"));
                case "EVENT_GETPASS_MONEY": return Reply("", "DATA", PassCost(p));
                case "EVENT_USE_PASS": return UsePass(p, Int(f, "EVENT_ID"));
                case "EVENT_GET_REVIVAL_MONEY": return Reply("", "DATA", RevivalCost(p), "ADS_FLAG", 0);
                case "EVENT_USE_REVIVAL": return UseRevival(p, Int(f, "VALUE"));
                case "RESTART_GAME": return RestartGame(p);
                case "GET_ONEDAY_REWARDMONEY": return Reply("", "DATA", p.OneDayReward);
                case "ONE_DAY_REWARD": return OneDayRewardTake(p);
                case "EVENT_ADDREWARD": return EventAddReward(p);
                case "ITEM_BUY": return ItemBuy(p, Int(f, "ITEM_ID"));
                case "THEMA_UP": return ThemaUp(p, Int(f, "MONEY"));
                case "QUEST_REWARD": return QuestReward(p, Int(f, "QUEST_ID"));
                case "EVENT_CODE": return EventCode(p, Str(f, "CODE"));
                case "FREESHOP_UPDATE": p.Money += Int(f, "MONEY"); return Reply("", "DATA", Obj("MONEY", p.Money));
            }
            return null;   // unknown name: 404
        }

        // ---- accounts ----

        Player NewPlayer(int id, Dictionary<string, string> f)
        {
            Player p = new Player { Id = id, Nickname = Str(f, "NICKNAME"), ConnectModel = Str(f, "CONNECT_MODEL"), Money = StartMoney };
            // A quest no other quest links to starts a chain.
            foreach (QuestRow q in Tables.Quests)
                if (!Tables.Quests.Exists(o => o.LinkId == q.Id)) p.Quests.Add(new QuestState { Id = q.Id });
            Players[id] = p;
            if (id >= m_NextPlayerId) m_NextPlayerId = id + 1;
            return p;
        }

        Dictionary<string, object> GuestLogin(Dictionary<string, string> f, Session s)
        {
            int id;
            if (!int.TryParse(Str(f, "USER_KEY"), NumberStyles.Integer, CultureInfo.InvariantCulture, out id) || id <= 0) return Reply("ERR");
            Player p;
            if (!Players.TryGetValue(id, out p)) p = NewPlayer(id, f);
            if (Str(f, "NICKNAME") != "") p.Nickname = Str(f, "NICKNAME");
            s.PlayerId = id;
            return Reply("", "DATA", Obj("ID", id));
        }

        Dictionary<string, object> AutoLogin(Dictionary<string, string> f, Session s)
        {
            Player p = NewPlayer(m_NextPlayerId, f);
            s.PlayerId = p.Id;
            return Reply("", "DATA", Obj("ID", p.Id));
        }

        Dictionary<string, object> Refresh(Dictionary<string, string> f, Session s)
        {
            Player p;
            if (!Players.TryGetValue(Int(f, "USER_KEY"), out p)) return Reply("ERROR_RESTART_APP");
            s.PlayerId = p.Id;
            p.TutorialNumber = Math.Max(p.TutorialNumber, Int(f, "TUTONUMBER"));
            return Reply("");
        }

        // ---- the start-up chain ----

        Dictionary<string, object> InitGroupData(Player p)
        {
            p.GroupDataInitialized = true;
            p.CurrentGroup = FirstGroup();
            foreach (GroupRow g in Tables.Groups)
                foreach (int id in g.Packages)
                    if (!p.Themes.ContainsKey(id)) p.Themes[id] = 1;
            return Reply("", "GROUP_ID", p.CurrentGroup);
        }

        Dictionary<string, object> UserInfo(Player p)
        {
            return Reply("", "DATA", Obj("lv", p.Level, "rank", p.Rank, "hp", p.HP, "stress", p.Stress, "ExpPersent", ExpPercent(p),
                "LiveDay", p.LiveDay, "Bestliveday", p.BestLiveDay, "QuestLivecount", p.QuestLiveCount, "QuestDeadcount", p.QuestDeadCount,
                "QuestStarcount", p.QuestStarCount, "QuestEventCount", p.QuestEventCount, "QuestOneDayRewardCount", p.QuestRewardCount,
                "CalcRewardValue", p.CalcRewardValue, "Money", p.Money, "Cash", p.Cash, "TUTONUMBER", p.TutorialNumber));
        }

        Dictionary<string, object> QuestInfo(Player p)
        {
            List<object> list = new List<object>();
            foreach (QuestState q in p.Quests)
            {
                q.Active = QuestDone(p, Tables.Quest(q.Id)) ? 1 : 0;
                list.Add(Obj("ID", q.Id, "ACTIVE", q.Active));
            }
            return Reply("", "DATA", list);
        }

        // ---- the day ----

        Dictionary<string, object> GameStart(Player p)
        {
            if (!p.GroupDataInitialized) return Reply("ERR_INITDATA");
            // A death or a finished day the client did not close with RESTART_GAME is closed here.
            if (p.State == DayState.Dead) Restart(p);
            else if (p.State == DayState.DayDone) NextDay(p);
            p.CurrentPackage = 0;
            p.CurrentEvent = 0;
            Dictionary<string, object> r = Reply("", "DATA", Obj("PACAKGE_LIST", PackageList(p)));
            r["GROUP_ID"] = p.CurrentGroup;
            r["EVENT_REWARD"] = p.EventReward;
            r["REWARD_EVENTCOUNT"] = p.RewardEventCount;
            return r;
        }

        Dictionary<string, object> SelectPackage(Player p, int packageId, bool fromGroup)
        {
            PackageRow pkg = Tables.Package(packageId);
            GroupRow g = Tables.Group(p.CurrentGroup);
            if (p.State != DayState.Playing || pkg == null) return Reply("ERR");
            if (fromGroup && (g == null || !g.Packages.Contains(packageId) || !Active(p, pkg))) return Reply("ERR");
            if (p.Money < pkg.Cost) return NeedMoney();
            EventRow ev = DrawEvent(p, pkg);
            if (ev == null) return Reply("ERR");
            p.Money -= pkg.Cost;
            p.CurrentPackage = packageId;
            p.CurrentEvent = ev.Id;
            p.QuestEventCount++;
            TutorialStep(p);
            List<object> kinds = new List<object>();
            foreach (int k in ev.Kinds) kinds.Add(Obj("ID", k));
            Dictionary<string, object> r = Reply("", "DATA", Obj("KIND_LIST", kinds));
            r["EVENT_ID"] = ev.Id;
            r["MONEY"] = p.Money;
            r["TUTONUMBER"] = p.TutorialNumber;
            r["QUESTEVENTCOUNT"] = p.QuestEventCount;
            return r;
        }

        // The package's event is drawn from its ProbTable rows by weight, weighed as the client's EventManager
        // does (MAIN_PROB + HP_PROB * HP + STRESS_PROB * STRESS; the server keeps no luck), leaving out rows
        // whose EVENT_ID is no event (such as 1, which ends the client's own draw).
        EventRow DrawEvent(Player p, PackageRow pkg)
        {
            List<EventRow> events = new List<EventRow>();
            List<double> weights = new List<double>();
            List<ProbRow> rows;
            if (Tables.Probs.TryGetValue(pkg.PackageName, out rows))
                foreach (ProbRow row in rows)
                {
                    EventRow e = Tables.Events.Find(x => x.Id == row.EventId);
                    double weight = row.Main + row.Hp * p.HP + row.Stress * p.Stress;
                    if (e == null || weight <= 0) continue;
                    events.Add(e);
                    weights.Add(weight);
                }
            if (events.Count == 0) return null;
            double pick = m_Random.NextDouble() * weights.Sum();
            int n = 0;
            while (n < events.Count - 1 && pick >= weights[n]) pick -= weights[n++];
            return events[n];
        }

        // A quiz (THEME QUIZ) is passed by its first answer, KIND_1: the shipped quiz's result lines say so
        // (RESULT_1201 "정답!", RESULT_1202 "땡!"), and it is the answer with the most stars. Other events send 1.
        static int Quiz(EventRow ev, int resultId)
        {
            return ev.Theme != "QUIZ" || resultId == ev.Kinds[0] ? 1 : 0;
        }

        Dictionary<string, object> EventSelect(Player p, int resultId, int eventId)
        {
            EventRow ev = Tables.Events.Find(e => e.Id == eventId);
            ResultRow res = Tables.Result(resultId);
            if (p.State != DayState.Playing || p.CurrentEvent == 0 || eventId != p.CurrentEvent || ev == null || res == null
                || resultId == 0 || Array.IndexOf(ev.Kinds, resultId) < 0) return Reply("ERR");

            int stars = res.StarCount;
            int hpLoss = Math.Min(p.HP, HpLossPerStar * stars);
            int stressGain = Math.Min(100 - p.Stress, StressPerStar * stars);
            p.HP -= hpLoss;
            p.Stress += stressGain;
            p.QuestStarCount += stars;
            p.DayStars += stars;
            bool probDead = m_Random.NextDouble() * 100 < DeathPercent(p, res);
            bool hpDead = p.HP <= 0, stressDead = p.Stress >= 100;
            TutorialStep(p);

            Dictionary<string, object> data = Obj("HP", p.HP, "STRESS", p.Stress, "MONEY", p.Money, "QUIZ", Quiz(ev, resultId), "DIE_EXP", 0, "ADS_FLAG", 0,
                "REWARD_HP_PLUS", 0, "REWARD_HP_MINUS", hpLoss, "REWAR_STRESS_PLUS", stressGain, "REWARD_STRESS_MINUS", 0,
                "HP_VALUE", hpDead ? 1 : 0, "STRESS_VALUE", stressDead ? 1 : 0, "PROB_VALUE", probDead ? 1 : 0, "REWARD", 0, "LIVEGRADE", 0);
            Dictionary<string, object> r = Reply("NEXT_GROUP", "DATA", data);
            int lvUpMoney = 0;
            if (hpDead || stressDead || probDead)
            {
                p.State = DayState.Dead;
                p.DeadEventId = ev.Id;
                p.DeadExp = DeadExpBase + DeadExpPerLiveDay * p.LiveDay;
                p.DeadReward = DeadRewardPerLiveDay * p.LiveDay;
                p.CurrentPackage = 0;
                p.CurrentEvent = 0;
                data["DIE_EXP"] = p.DeadExp;
                data["REWARD"] = p.DeadReward;
                r["ONE_DAY_LIVE"] = 0;
                r["DIE_ID"] = ev.Id;
                r["NEXT_GROUPID"] = FirstGroup();
            }
            else
            {
                PackageRow pkg = Tables.Package(p.CurrentPackage);
                p.Money += EarnPerStar * stars * (pkg == null ? 1 : ThemeLevel(p, pkg.Id));
                p.EventReward += EventRewardPerStar * stars;
                int gained = EventExpPerStar * Math.Max(1, stars);
                bool dayEnd = Advance(p);
                if (dayEnd) gained += DayExp;
                lvUpMoney = AddExp(p, gained);
                // At the day's end the client shows MONEY + REWARD itself, so MONEY leaves the day reward out.
                data["MONEY"] = p.Money - (dayEnd ? p.OneDayReward : 0);
                data["REWARD"] = dayEnd ? p.OneDayReward : 0;
                data["LIVEGRADE"] = dayEnd ? Math.Min(MaxGrade, p.DayStars) : 0;
                r["ONE_DAY_LIVE"] = dayEnd ? 1 : 0;
                r["DIE_ID"] = 0;
                r["NEXT_GROUPID"] = p.CurrentGroup;
            }
            r["STATE"] = 0;
            r["LV"] = p.Level;
            r["ExpPer"] = ExpPercent(p);
            r["LIVECOUNT"] = p.QuestLiveCount;
            r["STARCOUNT"] = p.QuestStarCount;
            r["LVUP_REWARDMONEY"] = lvUpMoney;
            r["TUTONUMBER"] = p.TutorialNumber;
            r["SERVERTUTONUMBER"] = p.TutorialNumber;
            return r;
        }

        Dictionary<string, object> UsePass(Player p, int eventId)
        {
            if (p.State != DayState.Playing || p.CurrentEvent == 0 || eventId != p.CurrentEvent) return Reply("ERR");
            int cost = PassCost(p);
            if (p.Money < cost) return NeedMoney();
            p.Money -= cost;
            return SurvivedWithoutDraw(p);
        }

        Dictionary<string, object> UseRevival(Player p, int adsValue)
        {
            if (p.State != DayState.Dead) return Reply("ERR");
            if (adsValue != 0) return Reply("ERR_VALUE", "DATA", 0);   // no ad revival is ever offered (ADS_FLAG 0)
            int cost = RevivalCost(p);
            if (p.Money < cost) return NeedMoney();
            p.Money -= cost;
            if (p.HP <= 0) p.HP = 100;
            if (p.Stress >= 100) p.Stress = 0;
            p.State = DayState.Playing;
            p.DeadEventId = 0;
            return SurvivedWithoutDraw(p);
        }

        // Pass and revival: the event counts as survived, with no draw, stars or exp.
        Dictionary<string, object> SurvivedWithoutDraw(Player p)
        {
            TutorialStep(p);
            bool dayEnd = Advance(p);
            Dictionary<string, object> r = Reply("", "DATA", Obj("HP", p.HP, "STRESS", p.Stress, "MONEY", p.Money - (dayEnd ? p.OneDayReward : 0),
                "HP_VALUE", 0, "STRESS_VALUE", 0, "PROB_VALUE", 0, "REWARD", dayEnd ? p.OneDayReward : 0, "LIVEGRADE", dayEnd ? Math.Min(MaxGrade, p.DayStars) : 0));
            r["ONE_DAY_LIVE"] = dayEnd ? 1 : 0;
            r["DIE_ID"] = 0;
            r["LIVECOUNT"] = p.QuestLiveCount;
            r["STARCOUNT"] = p.QuestStarCount;
            r["TUTONUMBER"] = p.TutorialNumber;
            r["NEXT_GROUPID"] = p.CurrentGroup;
            r["STATE"] = 0;
            return r;
        }

        /// <summary>Moves to the next group of the day; after the last one the day is survived. True at the day's end.</summary>
        bool Advance(Player p)
        {
            p.CurrentPackage = 0;
            p.CurrentEvent = 0;
            int i = Tables.Groups.FindIndex(g => g.Id == p.CurrentGroup);
            if (i >= 0 && i + 1 < Tables.Groups.Count)
            {
                p.CurrentGroup = Tables.Groups[i + 1].Id;
                return false;
            }
            p.LiveDay++;
            p.BestLiveDay = Math.Max(p.BestLiveDay, p.LiveDay);
            p.QuestLiveCount++;
            p.OneDayReward = DayRewardPerLiveDay * p.LiveDay;
            p.Money += p.OneDayReward;
            p.State = DayState.DayDone;
            p.CurrentGroup = FirstGroup();
            return true;
        }

        Dictionary<string, object> RestartGame(Player p)
        {
            if (p.State == DayState.Dead)
            {
                int deadId = p.DeadEventId;
                int lvUpMoney = Restart(p);
                Dictionary<string, object> r = Reply("RESTART", "DATA", Obj("LIVE_DAY", p.LiveDay, "LVUP_REWARDMONEY", lvUpMoney, "LEVEL", p.Level,
                    "EXP_PER", ExpPercent(p), "DEAD_ID", deadId, "MONEY", p.Money));
                r["GROUP_ID"] = p.CurrentGroup;
                r["DEADCOUNT"] = p.QuestDeadCount;
                return r;
            }
            // A survived day starts the next one; while playing this only repeats where the player is.
            if (p.State == DayState.DayDone) NextDay(p);
            Dictionary<string, object> o = Reply("ONE_DAY_LIVE", "DATA", Obj("LIVE_DAY", p.LiveDay, "BESTLIVE_DAY", p.BestLiveDay, "EXP_PER", ExpPercent(p)));
            o["GROUP_ID"] = p.CurrentGroup;
            return o;
        }

        // A new life from the day's first group; returns the level-up money of the death's exp.
        int Restart(Player p)
        {
            p.QuestDeadCount++;
            if (p.DeadEventId != 0 && !p.DeadList.Contains(p.DeadEventId)) p.DeadList.Add(p.DeadEventId);
            p.Money += p.DeadReward;
            int lvUpMoney = AddExp(p, p.DeadExp);
            p.DeadEventId = p.DeadExp = p.DeadReward = 0;
            p.LiveDay = 0;
            p.HP = 100;
            p.Stress = 0;
            p.OneDayReward = 0;
            NextDay(p);
            return lvUpMoney;
        }

        void NextDay(Player p)
        {
            p.State = DayState.Playing;
            p.DayStars = 0;
            p.CurrentGroup = FirstGroup();
            p.CurrentPackage = 0;
            p.CurrentEvent = 0;
        }

        // ---- rewards, shop, quests ----

        Dictionary<string, object> OneDayRewardTake(Player p)
        {
            int reward = p.OneDayReward;
            p.OneDayReward = 0;
            p.Money += reward;
            if (reward > 0) p.QuestRewardCount++;
            return Reply("", "DATA", Obj("MONEY", p.Money, "REWARD", reward, "REWARDCOUNT", p.QuestRewardCount));
        }

        Dictionary<string, object> EventAddReward(Player p)
        {
            int reward = p.EventReward;
            p.EventReward = 0;
            p.Money += reward;
            if (reward > 0) p.RewardEventCount++;
            return Reply("", "DATA", Obj("MONEY", p.Money, "REWARD", reward));
        }

        Dictionary<string, object> ItemBuy(Player p, int itemId)
        {
            ItemRow item = Tables.Item(itemId);
            if (item == null || item.Type == "INAPP" || item.Level > p.Level) return Reply("ERR");
            if (item.Type != "STAT" && p.Items.Contains(itemId)) return Reply("ERR");
            // The shop's lock: an item naming a CHECK_ITEM needs that item owned and at least its CHECK_RANK.
            if (item.CheckItem != 0 && (!p.Items.Contains(item.CheckItem) || p.Rank < item.CheckRank)) return Reply("ERR");
            if (item.TypeAtt == "RANK" && (p.Rank != item.TypeValue || p.Items.Contains(itemId))) return Reply("ERR");
            if (p.Money < item.Price) return NeedMoney();
            p.Money -= item.Price;
            if (item.Type == "STAT")
            {
                if (item.TypeAtt == "HP") p.HP = Math.Min(100, p.HP + item.TypeValue);
                else if (item.TypeAtt == "STRESS") p.Stress = Math.Max(0, p.Stress - item.TypeValue);
                else if (item.TypeAtt == "RANK") { p.Rank = item.TypeValue + 1; p.Items.Add(itemId); }
                return Reply("STATE_ITEM", "DATA", Obj("HP", p.HP, "STRESS", p.Stress, "MONEY", p.Money));
            }
            p.Items.Add(itemId);
            if (item.Type == "THEME")
            {
                Dictionary<string, object> r = Reply("THEMA_ITEM", "DATA", Obj("PACAKGE_LIST", PackageList(p)));
                r["GROUP_ID"] = p.CurrentGroup;
                r["MONEY"] = p.Money;
                return r;
            }
            return Reply("ETC_ITEM", "DATA", Obj("MONEY", p.Money));
        }

        // Only the price comes with the request: the theme raised is the current group's package whose
        // level cost in its slot (COST_1..4 of ThemaLevelData) is that price.
        Dictionary<string, object> ThemaUp(Player p, int price)
        {
            GroupRow g = Tables.Group(p.CurrentGroup);
            int found = 0;
            if (g != null)
                for (int i = 0; i < g.Packages.Count && i < 4 && found == 0; i++)
                {
                    int[] costs;
                    if (Tables.ThemaLevelCosts.TryGetValue(ThemeLevel(p, g.Packages[i]), out costs) && costs[i] == price) found = g.Packages[i];
                }
            if (found == 0 || ThemeLevel(p, found) >= MaxThemeLevel) return Reply("ERR", "DATA", Obj("MONEY", p.Money));
            if (p.Money < price) return Reply("ERR", "DATA", Obj("MONEY", p.Money));
            p.Money -= price;
            p.Themes[found] = ThemeLevel(p, found) + 1;
            return Reply("", "DATA", Obj("MONEY", p.Money));
        }

        Dictionary<string, object> QuestReward(Player p, int questId)
        {
            QuestState q = p.Quests.Find(x => x.Id == questId);
            QuestRow row = Tables.Quest(questId);
            int changeId = questId;
            string error = "ERR";
            if (q != null && row != null && QuestDone(p, row))
            {
                error = "";
                p.Money += row.Cost;
                // The next quest of the chain takes its place; the chain's last one is taken away but
                // answered with its own id (an id of 0 would match no quest row on the client).
                if (row.LinkId != 0 && Tables.Quest(row.LinkId) != null) { changeId = row.LinkId; q.Id = changeId; q.Active = QuestDone(p, Tables.Quest(changeId)) ? 1 : 0; }
                else p.Quests.Remove(q);
            }
            Dictionary<string, object> r = Reply(error, "DATA", Obj("LIVECOUNT", p.QuestLiveCount, "STARCOUNT", p.QuestStarCount, "DEADCOUNT", p.QuestDeadCount,
                "EVENTCOUNT", p.QuestEventCount, "REWARDCOUNT", p.QuestRewardCount, "GAMEMONEY", p.Money));
            r["CHANGEID"] = changeId;
            return r;
        }

        Dictionary<string, object> EventCode(Player p, string code)
        {
            int gold;
            int value = 1, cost = 0;             // VALUE 0 = a known code; COST 0 = already taken
            if (Coupons.TryGetValue(code, out gold))
            {
                value = 0;
                if (!p.UsedCodes.Contains(code)) { p.UsedCodes.Add(code); p.Money += gold; cost = gold; }
            }
            return Reply("", "DATA", Obj("VALUE", value, "COST", cost, "GAMEMONEY", p.Money));
        }

        // ---- rules ----

        int FirstGroup() { return Tables.Groups.Count == 0 ? 0 : Tables.Groups[0].Id; }

        int ThemeLevel(Player p, int packageId) { int l; return p.Themes.TryGetValue(packageId, out l) ? l : 1; }

        // A package can be bought at its LEVEL with its check items owned.
        bool Active(Player p, PackageRow pkg)
        {
            return p.Level >= pkg.Level && (pkg.ItemCheck1 == 0 || p.Items.Contains(pkg.ItemCheck1)) && (pkg.ItemCheck2 == 0 || p.Items.Contains(pkg.ItemCheck2));
        }

        List<object> PackageList(Player p)
        {
            List<object> list = new List<object>();
            GroupRow g = Tables.Group(p.CurrentGroup);
            if (g == null) return list;
            foreach (int id in g.Packages)
            {
                PackageRow pkg = Tables.Package(id);
                if (pkg == null) continue;
                list.Add(Obj("ID", id, "COST", pkg.Cost, "LEVEL", ThemeLevel(p, id), "ACTIVE", Active(p, pkg) ? 1 : 0, "ITEM_1", pkg.ItemCheck1, "ITEM_2", pkg.ItemCheck2));
            }
            return list;
        }

        // The death chance EventUI shows for a result: (DEAD_CHECK + RewardEventCount^0.6 * 1000) / 1,000,000 as a percent, less level * 0.02.
        public static double DeathPercent(Player p, ResultRow r)
        {
            double percent = (r.DeadCheck + Math.Pow(p.RewardEventCount, 0.6) * 1000) / 1000000.0 * 100 - p.Level * 0.02;
            return Math.Max(0, percent);
        }

        int MaxLevel() { int max = 0; foreach (int l in Tables.LevelGold.Keys) max = Math.Max(max, l); return max == 0 ? 99 : max; }

        public static int ExpNeeded(int level) { return 100 * level; }

        static double ExpPercent(Player p) { return Math.Round(100.0 * p.Exp / ExpNeeded(p.Level), 1); }

        // Returns the level-up money (RewardDataTable Gold of each level reached), already added to the money.
        int AddExp(Player p, int exp)
        {
            int money = 0;
            p.Exp += exp;
            while (p.Level < MaxLevel() && p.Exp >= ExpNeeded(p.Level))
            {
                p.Exp -= ExpNeeded(p.Level);
                p.Level++;
                money += Tables.Gold(p.Level);
            }
            if (p.Level >= MaxLevel()) p.Exp = 0;
            p.Money += money;
            return money;
        }

        bool QuestDone(Player p, QuestRow q)
        {
            if (q == null) return false;
            int count = q.Type == "LIVECOUNT" ? p.QuestLiveCount : q.Type == "DEADCOUNT" ? p.QuestDeadCount : q.Type == "STARCOUNT" ? p.QuestStarCount
                : q.Type == "EVENTCOUNT" ? p.QuestEventCount : q.Type == "ADDREWARDCOUNT" ? p.QuestRewardCount : 0;
            return count >= q.Value;
        }

        void TutorialStep(Player p) { if (p.TutorialNumber <= MaxTutorial) p.TutorialNumber++; }

        int PassCost(Player p) { return PassCostPerLevel * p.Level; }

        int RevivalCost(Player p) { return RevivalCostPerLevel * p.Level; }

        // ---- reply shapes ----

        static Dictionary<string, object> NeedMoney() { return Reply("ERR", "DATA", "NEED GAME_MONEY"); }

        /// <summary>{"error": error, key: value, ...}; DATA is "" unless given (the client reads DATA before it looks at error).</summary>
        static Dictionary<string, object> Reply(string error, params object[] keyValues)
        {
            Dictionary<string, object> r = new Dictionary<string, object> { { "error", error }, { "DATA", "" } };
            for (int i = 0; i + 1 < keyValues.Length; i += 2) r[(string)keyValues[i]] = keyValues[i + 1];
            return r;
        }

        static Dictionary<string, object> Obj(params object[] keyValues)
        {
            Dictionary<string, object> o = new Dictionary<string, object>();
            for (int i = 0; i + 1 < keyValues.Length; i += 2) o[(string)keyValues[i]] = keyValues[i + 1];
            return o;
        }

        static string Str(Dictionary<string, string> f, string key) { string v; return f.TryGetValue(key, out v) ? v : ""; }

        static int Int(Dictionary<string, string> f, string key)
        {
            int i;
            return int.TryParse(Str(f, key), NumberStyles.Integer, CultureInfo.InvariantCulture, out i) ? i : 0;
        }
    }
}
