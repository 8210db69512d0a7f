// Stand-in for UnityEngine's Application, Screen, SystemInfo and their enums (engine not rebuilt): a Linux player with settable paths.
using System;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXEditor = 0,
        OSXPlayer = 1,
        WindowsPlayer = 2,
        WindowsWebPlayer = 5,
        WindowsEditor = 7,
        IPhonePlayer = 8,
        Android = 11,
        LinuxPlayer = 13,
    }

    public enum SystemLanguage { English = 10, Japanese = 22, Korean = 23, Unknown = 42 }

    public static class Application
    {
        static string s_DataPath;
        static string s_PersistentDataPath;

        /// <summary>
        /// Fixed values here; Unity reports what it actually runs on.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
        public static bool isEditor { get { return false; } }
        public static bool isPlaying { get { return true; } }

        /// <summary>The repository's Assets folder unless set: found by walking up to the folder holding Game.sln.</summary>
        public static string dataPath
        {
            get
            {
                if (s_DataPath == null)
                {
                    string root = FindRepo(Directory.GetCurrentDirectory()) ?? FindRepo(AppContext.BaseDirectory) ?? Directory.GetCurrentDirectory();
                    s_DataPath = Path.Combine(root, "Assets").Replace('\\', '/');
                }
                return s_DataPath;
            }
            // Settable here; Unity's dataPath is read-only.
            set { s_DataPath = value; }
        }

        public static string streamingAssetsPath { get { return dataPath + "/StreamingAssets"; } }

        /// <summary>Where PlayerPrefs and saves go; default a folder under the system temp folder.</summary>
        public static string persistentDataPath
        {
            get
            {
                if (s_PersistentDataPath == null)
                    s_PersistentDataPath = Path.Combine(Path.GetTempPath(), "game-persistent").Replace('\\', '/');
                Directory.CreateDirectory(s_PersistentDataPath);
                return s_PersistentDataPath;
            }
            set { s_PersistentDataPath = value; }
        }

        public static SystemLanguage systemLanguage
        {
            get
            {
                // Taken from LANG in this stub, anything else counting as English, where Unity
                // asks the system.
                string lang = Environment.GetEnvironmentVariable("LANG") ?? "";
                if (lang.StartsWith("ja", StringComparison.OrdinalIgnoreCase)) return SystemLanguage.Japanese;
                if (lang.StartsWith("ko", StringComparison.OrdinalIgnoreCase)) return SystemLanguage.Korean;
                return SystemLanguage.English;
            }
        }

        /// <summary>
        /// Only logs in this stub; Unity opens the URL.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("[Application.OpenURL] " + url); }

        public static void Quit()
        {
            Debug.Log("[Application.Quit]");
            Player.Quit();
        }

        static string FindRepo(string dir)
        {
            for (DirectoryInfo d = new DirectoryInfo(dir); d != null; d = d.Parent)
                if (File.Exists(Path.Combine(d.FullName, "Game.sln"))) return d.FullName;
            return null;
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Settable fixed sizes here; Unity's are read-only and give the real screen.
        /// </summary>
        public static int width { get; set; } = 720;
        public static int height { get; set; } = 1280;
    }

    public static class SystemInfo
    {
        /// <summary>A stable id for this machine and user (settable by the host).</summary>
        public static string deviceUniqueIdentifier { get; set; } = MakeId();
        public static string deviceModel { get; set; } = "Linux PC";

        static string MakeId()
        {
            string seed = Environment.MachineName + "/" + Environment.UserName;
            byte[] hash = System.Security.Cryptography.SHA1.HashData(System.Text.Encoding.UTF8.GetBytes(seed));
            return Convert.ToHexString(hash).ToLowerInvariant();
        }
    }
}
