// The prefabs the host registers in place of Unity's prefab files (not written): for each path the
// code loads, a blank GameObject with the component the code takes from it. The engine's reference
// filler fills its empty references; where the code needs a list or a layout that only the prefab
// file would give (slots, stars, the button two levels under its slot, colliders), the builder sets it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using UnityEngine;

namespace Host
{
    public static class Prefabs
    {
        // How many entries the prefab lists hold: a choice list (an event has at most five results),
        // the stars of a slot, the rows of a shop/quest/diary page, the direction objects of a Dir_Data
        // (the code reads [2] and [5]), the home objects of a package group (one per rank 1..5) and the
        // poses of a character.
        const int Choices = 5;
        const int Stars = 5;
        const int PageRows = 4;
        const int DirectionObjects = 6;
        const int Homes = 5;
        const int MaxRank = 10;
        const int Poses = 12;

        public static void Register()
        {
            Dictionary<string, Func<GameObject>> p = Resources.Prefabs;

            // EventUI grows its choice list with these.
            p["PrefabData/UI_Comp/SelectEventGroup"] = () => SelectComp(null, "SelectEventGroup", 0).gameObject;

            // DirManager's scene data for the group and event directions.
            p["PrefabData/[DIR_DATA_GROUP]/[DIR_1ST_GROUP]"] = () => DirData(null, "[DIR_1ST_GROUP]").gameObject;

            // The player by rank, the event costume and the NPCs.
            for (int rank = 0; rank <= MaxRank; rank++)
                p["PrefabData/[CHAR_DATA]/[CHAR_RANK_" + rank + "]"] = Character;
            p["PrefabData/[CHAR_DATA]/[CHAR_EVENT_1]"] = Character;
            foreach (int npc in NpcIds())
                p["PrefabData/[CHAR_DATA]/[NPC_" + npc + "]"] = Character;

            // The emoticons worn over the player: one effect per IMOTI item (its TYPE_ATT names it).
            foreach (string effect in EffectNames())
                p["PrefabData/[EFFECT_GROUP]/[" + effect + "]"] = () => new GameObject("[" + effect + "]");

            // The place shown behind a group: one per stage name.
            foreach (string stage in Enum.GetNames(typeof(SharedData.STATGE_TYPE)))
                p["PrefabData/[PACKAGE_GROUP]/[PACAKGE_GROUP_" + stage + "]"] = PackageGroup;

            // Shop, quest and diary pages, their page dots, and the death list rows.
            p["PrefabData/[UI_GROUP]/[UI_COMP]/[SHOP_TAB]"] = Page;
            p["PrefabData/[UI_GROUP]/[UI_COMP]/[QUEST_TAB]"] = Page;
            p["PrefabData/[UI_GROUP]/[UI_COMP]/[DIARY_TAB]"] = Page;
            p["PrefabData/[UI_GROUP]/[UI_COMP]/[SPORT]"] = () => new GameObject("[SPORT]").AddComponent<UISprite>().gameObject;
            p["PrefabData/[UI_GROUP]/[UI_COMP]/SelectDeadGroup"] = () => ItemShopComp(null, "SelectDeadGroup").gameObject;

            // The tutorial steps.
            for (int step = 0; step <= 9; step++)
                p["PrefabData/[TUTORIAL_DATA]/[T_" + step + "]"] = () => new GameObject("Tutorial").AddComponent<TutoDataInfo>().gameObject;
        }

        /// <summary>A choice slot: its button two levels under it (EventUI finds the slot from the button's
        /// parent's parent) and its stars.</summary>
        public static SelectComp SelectComp(Transform parent, string name, int slot)
        {
            GameObject go = new GameObject(name);
            if (parent != null) go.transform.SetParent(parent, false);
            SelectComp comp = go.AddComponent<SelectComp>();
            comp.Slot = slot;
            comp.ActiveGroup = new GameObject("ActiveGroup");
            comp.ActiveGroup.transform.SetParent(go.transform, false);
            comp.Button = Button(comp.ActiveGroup, "Button");
            comp.StarGroup = new GameObject("StarGroup");
            comp.StarGroup.transform.SetParent(go.transform, false);
            comp.StarList = new List<GameObject>();
            for (int i = 1; i <= Stars; i++)
            {
                GameObject star = new GameObject("Star" + i);
                star.transform.SetParent(comp.StarGroup.transform, false);
                comp.StarList.Add(star);
            }
            // The death percentage sits with the stars (an empty slot hides both).
            comp.DeadPerLabel = Scenes.Child<UILabel>(comp.StarGroup, "DeadPerLabel");
            return comp;
        }

        /// <summary>A package slot: the slot's own button on it (PackageSelectUI reads the slot from the clicked
        /// object) and its level-up button two levels under it.</summary>
        public static PackageUIInfo PackageUIInfo(Transform parent, string name, int slot)
        {
            GameObject go = new GameObject(name);
            if (parent != null) go.transform.SetParent(parent, false);
            PackageUIInfo info = go.AddComponent<PackageUIInfo>();
            info.Slot = slot;
            info.Btn = go.AddComponent<UIButton>();
            go.AddComponent<BoxCollider>();
            GameObject up = new GameObject("UpGroup");
            up.transform.SetParent(go.transform, false);
            info.UpBtn = Button(up, "UpBtn");
            return info;
        }

        /// <summary>A direction's scene data with its choice entries and direction objects.</summary>
        public static Dir_Data DirData(Transform parent, string name)
        {
            GameObject go = new GameObject(name);
            if (parent != null) go.transform.SetParent(parent, false);
            Dir_Data data = go.AddComponent<Dir_Data>();
            data.SelectDataList = new List<Dir_Data.SelectData>();
            for (int i = 0; i < Choices; i++)
                data.SelectDataList.Add(new Dir_Data.SelectData { SelectString = "", ResultComment = "" });
            data.DirectionList = new List<GameObject>();
            for (int i = 0; i < DirectionObjects; i++)
            {
                GameObject obj = new GameObject("Direction" + i);
                obj.transform.SetParent(go.transform, false);
                data.DirectionList.Add(obj);
            }
            return data;
        }

        /// <summary>A shop item, quest or death row: button and info button two levels under it (beside the
        /// active and lock groups, which a shop row's lock switches, so a locked item can still be picked), and its stars.</summary>
        public static ItemShopComp ItemShopComp(Transform parent, string name)
        {
            GameObject go = new GameObject(name);
            if (parent != null) go.transform.SetParent(parent, false);
            ItemShopComp comp = go.AddComponent<ItemShopComp>();
            comp.ActiveGroup = new GameObject("ActiveGroup");
            comp.ActiveGroup.transform.SetParent(go.transform, false);
            GameObject buttons = new GameObject("ButtonGroup");
            buttons.transform.SetParent(go.transform, false);
            comp.Button = Button(buttons, "Button");
            comp.InfoButton = Button(buttons, "InfoButton");
            // The bought marker is off until a row shows a bought item.
            comp.BuySucc = new GameObject("BuySucc");
            comp.BuySucc.transform.SetParent(go.transform, false);
            comp.BuySucc.SetActive(false);
            // The death list rows take touches on their icon.
            comp.IConSpr = Scenes.Child<UISprite>(comp.ActiveGroup, "IConSpr");
            comp.IConSpr.gameObject.AddComponent<BoxCollider>();
            comp.StartList = new List<UISprite>();
            for (int i = 1; i <= Stars; i++)
                comp.StartList.Add(Scenes.Child<UISprite>(comp.ActiveGroup, "Star" + i));
            return comp;
        }

        // A button with the collider NGUI takes touches through.
        internal static UIButton Button(GameObject parent, string name)
        {
            UIButton button = Scenes.Child<UIButton>(parent, name);
            button.gameObject.AddComponent<BoxCollider>();
            return button;
        }

        static GameObject Page()
        {
            GameObject go = new GameObject("Page");
            ShopTabComp tab = go.AddComponent<ShopTabComp>();
            tab.List = new List<ItemShopComp>();
            for (int i = 1; i <= PageRows; i++)
                tab.List.Add(ItemShopComp(go.transform, "Row" + i));
            return go;
        }

        // A character with its poses (the balloon table names poses 0..2, the day-end box 2, 6 and 11), each with one sprite per bone.
        static GameObject Character()
        {
            GameObject go = new GameObject("Character");
            SequenceList list = go.AddComponent<SequenceList>();
            list.SequnceIDList = new List<SequenceData>();
            for (int pose = 0; pose < Poses; pose++)
            {
                SequenceData data = Scenes.Child<SequenceData>(go, "Pose" + pose);
                data.BoneList = new List<UISprite>();
                foreach (string bone in Enum.GetNames(typeof(SharedData.BONE_TYPE)))
                    data.BoneList.Add(Scenes.Child<UISprite>(data.gameObject, bone));
                list.SequnceIDList.Add(data);
            }
            return go;
        }

        static GameObject PackageGroup()
        {
            GameObject go = new GameObject("PackageGroup");
            PackageDataInfo info = go.AddComponent<PackageDataInfo>();
            info.HomeList = new List<GameObject>();
            for (int i = 1; i <= Homes; i++)
            {
                GameObject home = new GameObject("Home" + i);
                home.transform.SetParent(go.transform, false);
                info.HomeList.Add(home);
            }
            return go;
        }

        // The effect names of the emoticon items (ItemDataTable rows of TYPE IMOTI: their TYPE_ATT).
        static List<string> EffectNames()
        {
            List<string> names = new List<string>();
            string file = Path.Combine(Application.streamingAssetsPath, "Windows", "DevTable", "TableData.unity3D", "ItemDataTable.xml");
            if (!File.Exists(file)) return names;
            XmlDocument doc = new XmlDocument();
            doc.Load(file);
            foreach (XmlNode row in doc.SelectNodes("xml/DATA"))
                if (row.SelectSingleNode("TYPE") != null && row.SelectSingleNode("TYPE").InnerText.Trim() == "IMOTI" && row.SelectSingleNode("TYPE_ATT") != null)
                    names.Add(row.SelectSingleNode("TYPE_ATT").InnerText.Trim());
            return names;
        }

        // The NPC ids the event table names (NPC_ID), plus 0, which the code falls back to.
        static List<int> NpcIds()
        {
            List<int> ids = new List<int> { 0 };
            string file = Path.Combine(Application.streamingAssetsPath, "Windows", "DevTable", "TableData.unity3D", "EventDataTable.xml");
            if (!File.Exists(file)) return ids;
            XmlDocument doc = new XmlDocument();
            doc.Load(file);
            foreach (XmlNode node in doc.SelectNodes("//NPC_ID"))
            {
                int id;
                if (int.TryParse(node.InnerText.Trim(), out id) && !ids.Contains(id)) ids.Add(id);
            }
            return ids;
        }
    }
}
