// Stand-in for UnityEngine's Resources (engine not rebuilt): prefabs come from builders the host registers by path.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Resources
    {
        /// <summary>Prefab builders by load path (e.g. "PrefabData/UI_Comp/SelectEventGroup"); an unregistered path loads null.</summary>
        public static Dictionary<string, Func<GameObject>> Prefabs = new Dictionary<string, Func<GameObject>>();

        // While true, new GameObjects are prefab assets: not in the scene, no messages.
        internal static bool s_BuildingAsset;
        static readonly Dictionary<string, GameObject> s_Loaded = new Dictionary<string, GameObject>();

        public static Object Load(string path)
        {
            if (s_Loaded.TryGetValue(path, out GameObject cached) && cached != null) return cached;
            if (!Prefabs.TryGetValue(path, out Func<GameObject> builder) || builder == null) return null;
            bool was = s_BuildingAsset;
            s_BuildingAsset = true;
            GameObject go;
            try
            {
                go = builder();
                if (go == null) return null;
                int slash = path.LastIndexOf('/');
                go.name = slash < 0 ? path : path.Substring(slash + 1);
                if (Player.FillReferences != null) Player.FillReferences(new List<GameObject> { go });
            }
            finally { s_BuildingAsset = was; }
            s_Loaded[path] = go;
            return go;
        }

        public static T Load<T>(string path) where T : Object
        {
            return Load(path) as T;
        }

        internal static void Forget() { s_Loaded.Clear(); }
    }
}
