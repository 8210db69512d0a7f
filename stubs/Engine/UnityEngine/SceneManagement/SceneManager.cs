// Stand-in for UnityEngine.SceneManagement (engine not rebuilt): scenes are made by builders the host registers by name.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        /// <summary>Scene builders by scene name; each makes that scene's root objects.</summary>
        public static Dictionary<string, Action> Builders = new Dictionary<string, Action>();

        static string s_Active = "";
        static string s_Pending;

        public static Scene GetActiveScene() { return new Scene { name = s_Active }; }

        // As in Unity, the load happens at the end of the current frame.
        public static void LoadScene(string sceneName) { s_Pending = sceneName; }

        internal static void LoadPending()
        {
            if (s_Pending == null) return;
            string name = s_Pending;
            s_Pending = null;
            LoadNow(name);
        }

        // Destroys every root object not kept by DontDestroyOnLoad, then runs the scene's builder.
        internal static void LoadNow(string sceneName)
        {
            if (!Builders.TryGetValue(sceneName, out Action builder))
            {
                Debug.LogError("Scene '" + sceneName + "' couldn't be loaded: no builder is registered for it.");
                return;
            }
            foreach (GameObject go in GameObject.Live())
                if (go != null && go.transform.parent == null && !go.m_DontDestroyOnLoad) Player.DestroyNow(go);
            s_Active = sceneName;
            Player.Build(builder);
        }

        internal static void Forget() { s_Active = ""; s_Pending = null; }
    }
}
