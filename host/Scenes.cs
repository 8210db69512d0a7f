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

        public static void Register(Game game)
        {
            SceneManager.Builders["IntroScene"] = () => Intro();
            SceneManager.Builders["StoryScene"] = () => Story(game);
            SceneManager.Builders["InGameScene"] = () => InGame(game);
            SceneManager.Builders["DirScene"] = () => { Cameras(); Settings(game); Root<DirScene>(); };
            SceneManager.Builders["EditorScene"] = () => { Cameras(); Settings(game); Root<EditorScene>(); };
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
            // start group, which the scripts show in turn; each button carries its label.
            ui.UIGroup = new InGameUI.GameUIGroup();
            ui.UIGroup.LoginGroup = Group(ui.gameObject, "LoginGroup");
            ui.UIGroup.FaceBookLoginBtn = Prefabs.Button(ui.UIGroup.LoginGroup, "FaceBookLoginBtn");
            ui.UIGroup.G_PlusLoginBtn = Prefabs.Button(ui.UIGroup.LoginGroup, "G_PlusLoginBtn");
            ui.UIGroup.GuestLoginBtn = Prefabs.Button(ui.UIGroup.LoginGroup, "GuestLoginBtn");
            scene.G_Plus_Label = Child<UILabel>(ui.UIGroup.G_PlusLoginBtn.gameObject, "G_Plus_Label");
            ui.UIGroup.GameStartGroup = Group(ui.gameObject, "GameStartGroup");
            ui.UIGroup.StartBtn = Prefabs.Button(ui.UIGroup.GameStartGroup, "StartBtn");
            ui.UIGroup.ID_Input = Child<UIInput>(ui.UIGroup.GameStartGroup, "ID_Input");
            scene.LoginLabel = Child<UILabel>(ui.UIGroup.StartBtn.gameObject, "LoginLabel");
            Events(ui);

            // The package choice: one slot per package of a group and one more, numbered from 1.
            PackageSelectUI packages = Child<PackageSelectUI>(ui.gameObject, "UIPackageUI");
            ui.UIPackageUI = packages;
            packages.UIGroup = new PackageSelectUI.SelectGroup();
            packages.UIGroup.SelectList = new System.Collections.Generic.List<PackageUIInfo>();
            for (int slot = 1; slot <= PackageSlots; slot++)
                packages.UIGroup.SelectList.Add(Prefabs.PackageUIInfo(packages.transform, "Package" + slot, slot));

            DirManager dir = Child<DirManager>(scene.gameObject, "SceneDirManager");
            scene.SceneDirManager = dir;
            dir.DirectionData = Prefabs.DirData(dir.transform, "DirectionData");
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
