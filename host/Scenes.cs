// The scenes the host builds in place of Unity's scene files (not written): each builder makes the
// scene's root object with the component that drives it and the two cameras; the engine's reference
// filler then fills every serialized reference still empty. Where a job needs a list of widgets or an
// inspector number that only the scene file would give, the builder sets it, and nothing more.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Host
{
    public static class Scenes
    {
        /// <summary>How many choice slots the event list holds in the scene (an event has at most five results).</summary>
        public const int EventSlots = 5;

        /// <summary>How many slots the package choice holds (a group has at most four packages).</summary>
        public const int PackageSlots = 5;

        /// <summary>How many stars the result box holds (a result gives at most three, as does a day's grade).</summary>
        public const int ResultStars = 3;

        /// <summary>How many scenes the one-day effect plays (OneDayEffectUI's skip jumps to index 6).</summary>
        public const int OneDayScenes = 7;

        public static void Register(Game game)
        {
            SceneManager.Builders["IntroScene"] = () => Intro();
            SceneManager.Builders["StoryScene"] = () => Story(game);
            SceneManager.Builders["InGameScene"] = () => InGame(game);
            SceneManager.Builders["DirScene"] = () => Dir(game);
            SceneManager.Builders["EditorScene"] = () => Editor(game);
        }

        // The first scene: the two logos fade in turn, then StoryScene loads.
        static void Intro()
        {
            Cameras();
            IntroUI intro = Root<IntroUI>();
            intro.UIGroup = new IntroUI.IntroGroup();
            intro.UIGroup.PlatFormSpr = Child<UISprite>(intro.gameObject, "PlatFormSpr");
            // The studio logo is switched on by the script after the first one fades out.
            intro.UIGroup.CompSpr = Child<UISprite>(intro.gameObject, "CompSpr");
            intro.UIGroup.CompSpr.gameObject.SetActive(false);
        }

        // The game: GameScene with its UI; the sign-in groups hold their buttons, the event and package lists
        // their slots, the direction manager its scene data.
        static void Story(Game game)
        {
            Cameras();
            Settings(game);
            GameScene scene = Root<GameScene>();

            InGameUI ui = Child<InGameUI>(scene.gameObject, "InGameUIGroups");
            scene.InGameUIGroups = ui;

            // The sign-in buttons sit in the login group and the start button with the ID input in the
            // start group, which the scripts show in turn; each button carries its label. Both are on the
            // title panel, which fades out once the game starts.
            ui.UIGroup = new InGameUI.GameUIGroup();
            ui.UIGroup.TitlePlane = Child<UIPanel>(ui.gameObject, "TitlePlane");
            ui.UIGroup.LoginGroup = Group(ui.UIGroup.TitlePlane.gameObject, "LoginGroup");
            ui.UIGroup.FaceBookLoginBtn = Prefabs.Button(ui.UIGroup.LoginGroup, "FaceBookLoginBtn");
            ui.UIGroup.G_PlusLoginBtn = Prefabs.Button(ui.UIGroup.LoginGroup, "G_PlusLoginBtn");
            ui.UIGroup.GuestLoginBtn = Prefabs.Button(ui.UIGroup.LoginGroup, "GuestLoginBtn");
            scene.G_Plus_Label = Child<UILabel>(ui.UIGroup.G_PlusLoginBtn.gameObject, "G_Plus_Label");
            ui.UIGroup.GameStartGroup = Group(ui.UIGroup.TitlePlane.gameObject, "GameStartGroup");
            ui.UIGroup.StartBtn = Prefabs.Button(ui.UIGroup.GameStartGroup, "StartBtn");
            ui.UIGroup.ID_Input = Child<UIInput>(ui.UIGroup.GameStartGroup, "ID_Input");
            scene.LoginLabel = Child<UILabel>(ui.UIGroup.StartBtn.gameObject, "LoginLabel");
            Events(ui);

            // The result box, hidden until the scripts show it, and its star row: one star per star a result
            // or a day grade can give.
            ui.UIMsgBox_Group = Child<MsgBoxUI>(ui.gameObject, "UIMsgBox_Group");
            ui.UIMsgBox_Group.gameObject.SetActive(false);
            ui.UIMsgBox_Group.UIEffectGroup = Child<StarGroupUI>(ui.UIMsgBox_Group.gameObject, "UIEffectGroup");
            for (int star = 1; star <= ResultStars; star++)
                ui.UIMsgBox_Group.UIEffectGroup.StarList.Add(Child<UISprite>(ui.UIMsgBox_Group.UIEffectGroup.gameObject, "Star" + star));

            // The package choice: one slot per package of a group and one more, numbered from 1.
            PackageSelectUI packages = Child<PackageSelectUI>(ui.gameObject, "UIPackageUI");
            ui.UIPackageUI = packages;
            packages.UIGroup = new PackageSelectUI.SelectGroup();
            packages.UIGroup.SelectList = new System.Collections.Generic.List<PackageUIInfo>();
            for (int slot = 1; slot <= PackageSlots; slot++)
                packages.UIGroup.SelectList.Add(Prefabs.PackageUIInfo(packages.transform, "Package" + slot, slot));
            Store(ui);

            DirManager dir = Child<DirManager>(scene.gameObject, "SceneDirManager");
            scene.SceneDirManager = dir;
            dir.DirectionData = Prefabs.DirData(dir.transform, "DirectionData");

            // The one-day effect's scenes in order; the last ends the day (the skip button jumps to the seventh).
            scene.OnDayDirUI = Child<OneDayEffectUI>(scene.gameObject, "OnDayDirUI");
            scene.OnDayDirUI.OneDayEffectList = new System.Collections.Generic.List<SceneEffectData>();
            for (int i = 0; i < OneDayScenes; i++)
            {
                SceneEffectData effect = Child<SceneEffectData>(scene.OnDayDirUI.gameObject, "OneDayScene" + i);
                effect.EndScene = i == OneDayScenes - 1;
                scene.OnDayDirUI.OneDayEffectList.Add(effect);
            }

            // The options dialog is closed until the option button opens it.
            scene.OptionUIGroups = Child<OptionUI>(scene.gameObject, "OptionUIGroups");
            scene.OptionUIGroups.gameObject.SetActive(false);
        }

        // The day scene: InGameScene with its UI; the event list has its choice slots (it lists a group's
        // packages in them). The start button and the ID input are the UI's own placeholders.
        static void InGame(Game game)
        {
            Cameras();
            Settings(game);
            InGameScene scene = Root<InGameScene>();
            InGameUI ui = Child<InGameUI>(scene.gameObject, "InGameUIGroups");
            scene.InGameUIGroups = ui;
            Events(ui);
        }

        /// <summary>The player's poses in DirScene: Dir_Char's start and select poses and the result pose DirManager names.</summary>
        public const int DirPoses = 3;

        // The direction scene: the player with its poses.
        static void Dir(Game game)
        {
            Cameras();
            Settings(game);
            DirScene scene = Root<DirScene>();
            scene.Player = Child<SprAniList>(scene.gameObject, "Player");
            scene.Player.AniList = new System.Collections.Generic.List<SpriteRenderer>();
            for (int pose = 0; pose < DirPoses; pose++)
                scene.Player.AniList.Add(Child<SpriteRenderer>(scene.Player.gameObject, "Pose" + pose));
        }

        /// <summary>The direction and the NPC the preview scene's inspector names (event 101's direction and NPC).</summary>
        public const int EditorDirTableID = 101;
        public const int EditorNpcNumber = 1;

        // The preview scene: its inspector numbers, and a direction manager without direction data (DirStart
        // loads the first group's): a reference whose object is gone reads as empty and the filler leaves it.
        static void Editor(Game game)
        {
            Cameras();
            Settings(game);
            EditorScene scene = Root<EditorScene>();
            scene.DirTableID = EditorDirTableID;
            scene.NpcNumber = EditorNpcNumber;
            scene.SceneDirManager = Child<DirManager>(scene.gameObject, "SceneDirManager");
            scene.SceneDirManager.DirectionData = Child<Dir_Data>(scene.SceneDirManager.gameObject, "DirectionData");
            UnityEngine.Object.DestroyImmediate(scene.SceneDirManager.DirectionData.gameObject);
        }

        // The bottom bar and the store's pages (store, character, item list, diary, quests): the scripts tell
        // the bottom bar's buttons apart by their names HOME, SHOP and DIARY, and each page's tab buttons by
        // TOGGLE_1..3, so these carry those names.
        static void Store(InGameUI ui)
        {
            StoryUI bar = Child<StoryUI>(ui.gameObject, "UIStory_Group");
            ui.UIStory_Group = bar;
            bar.UIGroup = new StoryUI.StoryUIGroup();
            bar.UIGroup.HomeToggle = Prefabs.Button(bar.gameObject, "HOME");
            bar.UIGroup.ShopToggle = Prefabs.Button(bar.gameObject, "SHOP");
            bar.UIGroup.DiaryToggle = Prefabs.Button(bar.gameObject, "DIARY");

            ShopUI_Manager shop = Child<ShopUI_Manager>(ui.gameObject, "Shop_Groups");
            ui.UIGroup.Shop_Groups = shop;
            ShopUI_Manager.ShopUI_GROUPS pages = shop.UIGroup = new ShopUI_Manager.ShopUI_GROUPS();
            pages.Main_List = Child<ShopUI_List>(shop.gameObject, "Main_List");
            pages.Main_List.UIToggleGroup = Tabs(pages.Main_List.gameObject, "UIToggleGroup");
            pages.Sub_List = Child<ShopUI_Sub_List>(shop.gameObject, "Sub_List");
            pages.Sub_List.UIToggleGroup = Tabs(pages.Sub_List.gameObject, "UIToggleGroup");
            pages.Sub_List.UIDiaryToggleGroup = Tabs(pages.Sub_List.gameObject, "UIDiaryToggleGroup");
            pages.Item_List = Child<ShopUI_ItemList>(shop.gameObject, "Item_List");
            pages.Item_List.UIToggleGroup = Tabs(pages.Item_List.gameObject, "UIToggleGroup");
            pages.DiarySub_List = Child<DeadDiarySubUI>(shop.gameObject, "DiarySub_List");
            pages.DiarySub_List.UIToggleGroup = Tabs(pages.DiarySub_List.gameObject, "UIToggleGroup");
            pages.DeadEventList = Child<DeadGroupUI>(shop.gameObject, "DeadEventList");
            pages.DeadEventList.UIToggleGroup = Tabs(pages.DeadEventList.gameObject, "UIToggleGroup");
            pages.DeadInfoList = Child<DeadInfoUI>(shop.gameObject, "DeadInfoList");
            pages.DeadInfoList.UIToggleGroup = Tabs(pages.DeadInfoList.gameObject, "UIToggleGroup");
            pages.CharSubList = Child<CharUI_Sub_List>(shop.gameObject, "CharSubList");
            pages.CharSubList.UIToggleGroup = Tabs(pages.CharSubList.gameObject, "UIToggleGroup");
            pages.QuestUIList = Child<QuestUI>(shop.gameObject, "QuestUIList");
            pages.QuestUIList.UIToggleGroup = Tabs(pages.QuestUIList.gameObject, "UIToggleGroup");
        }

        // A page's tab bar: its back button and the three tabs named TOGGLE_1..3.
        static ShopUI_Toggle Tabs(GameObject parent, string name)
        {
            ShopUI_Toggle tabs = Child<ShopUI_Toggle>(parent, name);
            tabs.UIGroup = new ShopUI_Toggle.ToggleUIGroup();
            tabs.UIGroup.Back = Prefabs.Button(tabs.gameObject, "Back");
            tabs.UIGroup.Toggle_1 = Prefabs.Button(tabs.gameObject, "TOGGLE_1");
            tabs.UIGroup.Toggle_2 = Prefabs.Button(tabs.gameObject, "TOGGLE_2");
            tabs.UIGroup.Toggle_3 = Prefabs.Button(tabs.gameObject, "TOGGLE_3");
            return tabs;
        }

        // The event list with its choice slots, numbered from 1.
        static void Events(InGameUI ui)
        {
            EventUI events = Child<EventUI>(ui.gameObject, "UIEvent_Group");
            ui.UIEvent_Group = events;
            events.UIGroup = new EventUI.EventUIGroup();
            events.UIGroup.SelectGrid = Child<UIGrid>(events.gameObject, "SelectGrid");
            for (int slot = 1; slot <= EventSlots; slot++)
                events.UIGroup.EventList.Add(Prefabs.SelectComp(events.UIGroup.SelectGrid.transform, "Slot" + slot, slot));
        }

        /// <summary>The main camera (tag MainCamera, with CameraFollow) and the UI camera (tag UICamera).</summary>
        static void Cameras()
        {
            GameObject main = new GameObject("Main Camera");
            main.tag = "MainCamera";
            main.AddComponent<Camera>();
            main.AddComponent<CameraFollow>();
            GameObject ui = new GameObject("UI Camera");
            ui.tag = "UICamera";
            ui.AddComponent<Camera>();
        }

        // The host's settings go into GameManager before any script of the scene wakes (GameScene sends its
        // first request from Awake). The GameManager is kept across loads, as its init does anyway, so it is
        // not taken for scene data.
        static void Settings(Game game)
        {
            GameManager manager = GameManager.Instance;
            UnityEngine.Object.DontDestroyOnLoad(manager);
            manager.ServerURL = game.ServerUrl;
            if (game.SocketHost != null)
            {
                manager.SocketHost = game.SocketHost;
                manager.SocketPort = game.SocketPort;
            }
        }

        static T Root<T>() where T : Component
        {
            return new GameObject(typeof(T).Name).AddComponent<T>();
        }

        static GameObject Group(GameObject parent, string name)
        {
            GameObject go = new GameObject(name);
            go.transform.SetParent(parent.transform, false);
            return go;
        }

        internal static T Child<T>(GameObject parent, string name) where T : Component
        {
            GameObject go = new GameObject(name);
            go.transform.SetParent(parent.transform, false);
            return go.AddComponent<T>();
        }
    }
}
