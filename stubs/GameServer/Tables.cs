// Stand-in for the game's web server: the rows of the shipped tables (TableData.unity3D/*.xml) that the server needs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;

namespace GameServer
{
    public class GroupRow { public int Id; public string Stage; public string Stat; public List<int> Packages = new List<int>(); }
    public class PackageRow { public int Id; public string Name; public string PackageName; public string Stage; public int Level; public int ItemCheck1; public int ItemCheck2; public int Cost; }
    public class EventRow { public int Id; public string Theme; public int[] Kinds = new int[5]; }
    public class ProbRow { public int EventId; public double Main; public double Hp; public double Stress; }
    public class ResultRow { public int Id; public int DeadCheck; public int StarCount; }
    public class ItemRow { public int Id; public string Type; public string TypeAtt; public int TypeValue; public int Level; public int Price; public int CheckItem; public int CheckRank; }
    public class QuestRow { public int Id; public string Type; public int Value; public int Cost; public int LinkId; }

    public class Tables
    {
        public readonly List<GroupRow> Groups = new List<GroupRow>();           // table order = the day's order
        public readonly Dictionary<int, PackageRow> Packages = new Dictionary<int, PackageRow>();
        public readonly List<EventRow> Events = new List<EventRow>();
        public readonly Dictionary<string, List<ProbRow>> Probs = new Dictionary<string, List<ProbRow>>();  // ProbTable_<PACKAGE_NAME> rows
        public readonly Dictionary<int, ResultRow> Results = new Dictionary<int, ResultRow>();
        public readonly Dictionary<int, ItemRow> Items = new Dictionary<int, ItemRow>();
        public readonly List<QuestRow> Quests = new List<QuestRow>();
        public readonly Dictionary<int, int[]> ThemaLevelCosts = new Dictionary<int, int[]>();  // LEVEL -> COST_1..4
        public readonly Dictionary<int, int> LevelGold = new Dictionary<int, int>();            // RewardDataTable Level -> Gold

        public static Tables Load(string folder)
        {
            Tables t = new Tables();
            if (folder == null || !Directory.Exists(folder))
            {
                Console.Error.WriteLine("GameServer: no table folder at " + folder);
                return t;
            }
            foreach (Dictionary<string, string> r in Rows(folder, "GroupDataTable", "Sheet1"))
            {
                GroupRow g = new GroupRow { Id = Int(r, "ID"), Stage = Str(r, "STAGE"), Stat = Str(r, "PACKAGE_STAT") };
                for (int i = 1; i <= 4; i++) if (Int(r, "PACKAGE_ID_" + i) != 0) g.Packages.Add(Int(r, "PACKAGE_ID_" + i));
                t.Groups.Add(g);
            }
            foreach (Dictionary<string, string> r in Rows(folder, "PackageDataTable", "DATA"))
                t.Packages[Int(r, "ID")] = new PackageRow { Id = Int(r, "ID"), Name = Str(r, "NAME"), PackageName = Str(r, "PACKAGE_NAME"), Stage = Str(r, "STAGE"),
                    Level = Int(r, "LEVEL"), ItemCheck1 = Int(r, "ITEM_CHECK_1"), ItemCheck2 = Int(r, "ITEM_CHECK_2"), Cost = Int(r, "MONEY_COST") };
            foreach (Dictionary<string, string> r in Rows(folder, "EventDataTable", "DATA"))
            {
                if (Str(r, "TITLE_NAME") == "-1") continue;   // the client skips these rows too
                EventRow e = new EventRow { Id = Int(r, "ID"), Theme = Str(r, "THEME") };
                for (int i = 0; i < 5; i++) e.Kinds[i] = Int(r, "KIND_" + (i + 1));
                t.Events.Add(e);
            }
            foreach (string file in Directory.GetFiles(folder, "ProbTable_*.xml"))
            {
                string name = Path.GetFileNameWithoutExtension(file);
                List<ProbRow> rows = t.Probs[name.Substring("ProbTable_".Length)] = new List<ProbRow>();
                foreach (Dictionary<string, string> r in Rows(folder, name, name))
                    rows.Add(new ProbRow { EventId = Int(r, "EVENT_ID"), Main = Num(r, "MAIN_PROB"), Hp = Num(r, "HP_PROB"), Stress = Num(r, "STRESS_PROB") });
            }
            foreach (Dictionary<string, string> r in Rows(folder, "ResultDataTable", "DATA"))
                t.Results[Int(r, "ID")] = new ResultRow { Id = Int(r, "ID"), DeadCheck = Int(r, "DEAD_CHECK"), StarCount = Int(r, "STAR_COUNT") };
            foreach (Dictionary<string, string> r in Rows(folder, "ItemDataTable", "DATA"))
                t.Items[Int(r, "ID")] = new ItemRow { Id = Int(r, "ID"), Type = Str(r, "TYPE"), TypeAtt = Str(r, "TYPE_ATT"), TypeValue = Int(r, "TYPE_VALUE"),
                    Level = Int(r, "LEVEL"), Price = Int(r, "PRICE"), CheckItem = Int(r, "CHECK_ITEM"), CheckRank = Int(r, "CHECK_RANK") };
            foreach (Dictionary<string, string> r in Rows(folder, "QuestDataTable", "DATA"))
                t.Quests.Add(new QuestRow { Id = Int(r, "ID"), Type = Str(r, "TYPE"), Value = Int(r, "VALUE"), Cost = Int(r, "COST"), LinkId = Int(r, "LINKID") });
            foreach (Dictionary<string, string> r in Rows(folder, "ThemaLevelData", "DATA"))
                t.ThemaLevelCosts[Int(r, "LEVEL")] = new int[] { Int(r, "COST_1"), Int(r, "COST_2"), Int(r, "COST_3"), Int(r, "COST_4") };
            foreach (Dictionary<string, string> r in Rows(folder, "RewardDataTable", "DATA"))
                t.LevelGold[Int(r, "Level")] = Int(r, "Gold");
            return t;
        }

        public GroupRow Group(int id) { return Groups.Find(g => g.Id == id); }
        public PackageRow Package(int id) { PackageRow p; return Packages.TryGetValue(id, out p) ? p : null; }
        public ResultRow Result(int id) { ResultRow r; return Results.TryGetValue(id, out r) ? r : null; }
        public ItemRow Item(int id) { ItemRow i; return Items.TryGetValue(id, out i) ? i : null; }
        public QuestRow Quest(int id) { return Quests.Find(q => q.Id == id); }
        public int Gold(int level) { int g; return LevelGold.TryGetValue(level, out g) ? g : 0; }

        // One dictionary per row: child element name -> text (rows are flat).
        static List<Dictionary<string, string>> Rows(string folder, string asset, string rowTag)
        {
            List<Dictionary<string, string>> rows = new List<Dictionary<string, string>>();
            string path = Path.Combine(folder, asset + ".xml");
            if (!File.Exists(path)) { Console.Error.WriteLine("GameServer: missing table " + path); return rows; }
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(path);
            foreach (XmlNode row in doc.SelectNodes("xml/" + rowTag))
            {
                Dictionary<string, string> r = new Dictionary<string, string>();
                foreach (XmlNode c in row.ChildNodes) if (c.NodeType == XmlNodeType.Element) r[c.Name] = c.InnerText.Trim();
                rows.Add(r);
            }
            return rows;
        }

        static string Str(Dictionary<string, string> r, string key) { string v; return r.TryGetValue(key, out v) ? v : ""; }

        // Whole numbers; a decimal is cut toward zero as the client does; anything else is 0.
        static int Int(Dictionary<string, string> r, string key)
        {
            string v = Str(r, key);
            int i;
            if (int.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out i)) return i;
            return (int)Num(r, key);
        }

        static double Num(Dictionary<string, string> r, string key)
        {
            double d;
            return double.TryParse(Str(r, key), NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? d : 0;
        }
    }
}
