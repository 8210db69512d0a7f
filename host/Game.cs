// The host's reusable part: starts the server stand-in, registers the scene builders and prefabs,
// loads a scene and runs the typed commands. Tests drive the game through this class the way the
// console program does.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Host
{
    public class Game : IDisposable
    {
        /// <summary>Where PlayerPrefs and saves go (Application.persistentDataPath).</summary>
        public string DataDir { get; private set; }

        /// <summary>The web server address the game talks to (GameManager.ServerURL), ending in '/'.</summary>
        public string ServerUrl { get; private set; }

        /// <summary>The socket server address the game connects to (GameManager.SocketHost/SocketPort); null and 0
        /// when another server was named, which leaves GameManager's own setting.</summary>
        public string SocketHost { get; private set; }
        public int SocketPort { get; private set; }

        /// <summary>The in-process server stand-in; null when another server was named.</summary>
        public GameServer.Server Server { get; private set; }

        /// <summary>Every log line since the start ("[log] ...", "[warning] ...", "[error] ...").</summary>
        public readonly List<string> LogLines = new List<string>();

        /// <summary>True after the quit command or Application.Quit.</summary>
        public bool HasQuit { get { return m_Quit || Player.HasQuit; } }

        readonly List<string> m_NewLog = new List<string>();
        readonly Dictionary<UILabel, string> m_Shown = new Dictionary<UILabel, string>();
        string m_Scene = "";
        bool m_Quit;
        Action<LogType, string> m_LogHandler;

        static Game s_Current;

        /// <summary>Starts the game at a scene: a fresh engine state, PlayerPrefs under dataDir (default a folder
        /// under the system temp folder), the server stand-in on a free loopback port unless serverUrl is given.
        /// No frame has run yet: call Wait (or Execute("wait 1")) to let time pass.</summary>
        public static Game Start(string scene = "IntroScene", string dataDir = null, string serverUrl = null, int socketPort = 15000)
        {
            if (s_Current != null) s_Current.Dispose();
            Game game = new Game();
            s_Current = game;
            game.Open(scene, dataDir, serverUrl, socketPort);
            return game;
        }

        void Open(string scene, string dataDir, string serverUrl, int socketPort)
        {
            Player.Reset();
            Player.ConsoleLog = false;
            m_LogHandler = OnLog;
            Player.Log += m_LogHandler;
            Player.FillReferences = ReferenceFiller.Fill;

            DataDir = dataDir ?? Path.Combine(Path.GetTempPath(), "game-host");
            Directory.CreateDirectory(DataDir);
            Application.persistentDataPath = DataDir;

            if (serverUrl == null)
            {
                Server = new GameServer.Server();
                Server.StateFile = Path.Combine(DataDir, "server-players.json");
                Server.Start(0);
                serverUrl = Server.Url;
                SocketHost = "127.0.0.1";
                SocketPort = Server.SocketPort;
            }
            else
            {
                // an outside server: its socket on the same host
                SocketHost = new Uri(serverUrl).Host;
                SocketPort = socketPort;
            }
            ServerUrl = serverUrl.TrimEnd('/') + "/";

            Scenes.Register(this);
            Prefabs.Register();
            Player.LoadScene(scene);
        }

        void OnLog(LogType type, string text)
        {
            string prefix = type == LogType.Log ? "[log] " : (type == LogType.Warning ? "[warning] " : "[error] ");
            lock (m_NewLog)
            {
                LogLines.Add(prefix + text);
                m_NewLog.Add(prefix + text);
            }
        }

        // ------------------------------------------------------------ commands

        /// <summary>Runs one typed command (click, type, wait, show, quit) and returns what the host prints for it:
        /// the command's own answer, the game's new log lines and what the labels newly show.</summary>
        public string Execute(string command)
        {
            StringBuilder sb = new StringBuilder();
            string line = (command ?? "").Trim();
            int space = line.IndexOf(' ');
            string verb = space < 0 ? line : line.Substring(0, space);
            string rest = space < 0 ? "" : line.Substring(space + 1).Trim();
            try
            {
                switch (verb)
                {
                    case "":
                        break;
                    case "click":
                        if (!Click(rest)) sb.AppendLine("cannot click '" + rest + "': no active object of that name takes a touch");
                        break;
                    case "type":
                        {
                            int sp = rest.IndexOf(' ');
                            string name = sp < 0 ? rest : rest.Substring(0, sp);
                            string text = sp < 0 ? "" : rest.Substring(sp + 1);
                            if (!Type(name, text)) sb.AppendLine("cannot type into '" + name + "': no active UIInput of that name");
                            break;
                        }
                    case "wait":
                        {
                            float seconds;
                            if (!float.TryParse(rest, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out seconds) || seconds < 0f)
                                sb.AppendLine("wait needs a number of seconds");
                            else Wait(seconds);
                            break;
                        }
                    case "show":
                        sb.Append(Show());
                        break;
                    case "quit":
                        m_Quit = true;
                        break;
                    default:
                        sb.AppendLine("unknown command '" + verb + "' (click <name>, type <name> <text>, wait <seconds>, show, quit)");
                        break;
                }
            }
            catch (Exception e)
            {
                sb.AppendLine("[error] " + e);
            }
            sb.Append(Report());
            return sb.ToString();
        }

        /// <summary>Delivers a click to the active object of that name (or path "a/b/c", matched from the end).
        /// False when there is none or it takes no touch (inactive, disabled button or collider).</summary>
        public bool Click(string nameOrPath)
        {
            GameObject go = Find(nameOrPath);
            return go != null && UIEventListener.Click(go);
        }

        /// <summary>Sets the value of the UIInput on (or under) the active object of that name.</summary>
        public bool Type(string nameOrPath, string text)
        {
            GameObject go = Find(nameOrPath);
            UIInput input = go == null ? null : go.GetComponentInChildren<UIInput>();
            if (input == null) return false;
            input.value = text;
            return true;
        }

        /// <summary>Runs frames of 1/30 s for that many simulated seconds (none for 0).</summary>
        public void Wait(float seconds)
        {
            if (seconds <= 0f) return;
            Player.Run(seconds);
        }

        /// <summary>The active labels' text and the active panels, one a line.</summary>
        public string Show()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("scene: " + SceneManager.GetActiveScene().name);
            sb.AppendLine("labels:");
            foreach (UILabel label in Components<UILabel>())
                if (label.gameObject.activeInHierarchy && !string.IsNullOrEmpty(label.text))
                    sb.AppendLine("  " + PathOf(label.gameObject) + ": " + OneLine(label.text));
            sb.AppendLine("panels:");
            foreach (UIPanel panel in Components<UIPanel>())
                if (panel.gameObject.activeInHierarchy)
                    sb.AppendLine("  " + PathOf(panel.gameObject) + " (alpha " + panel.alpha.ToString(System.Globalization.CultureInfo.InvariantCulture) + ")");
            return sb.ToString();
        }

        /// <summary>The text of every active label that shows some, in scene order.</summary>
        public List<string> Labels()
        {
            List<string> list = new List<string>();
            foreach (UILabel label in Components<UILabel>())
                if (label.gameObject.activeInHierarchy && !string.IsNullOrEmpty(label.text)) list.Add(label.text);
            return list;
        }

        /// <summary>The text of the active label of that name or path; null when there is none.</summary>
        public string Label(string nameOrPath)
        {
            foreach (GameObject go in FindAll(nameOrPath))
            {
                UILabel label = go.GetComponent<UILabel>();
                if (label != null) return label.text;
            }
            return null;
        }

        /// <summary>The first active object whose name is the last part of the path and whose parents carry the parts before it.</summary>
        public GameObject Find(string nameOrPath)
        {
            List<GameObject> all = FindAll(nameOrPath);
            return all.Count == 0 ? null : all[0];
        }

        /// <summary>Every active object matching the name or path, in creation order.</summary>
        public List<GameObject> FindAll(string nameOrPath)
        {
            List<GameObject> found = new List<GameObject>();
            if (string.IsNullOrEmpty(nameOrPath)) return found;
            bool fromRoot = nameOrPath.StartsWith("/");
            string[] parts = nameOrPath.Trim('/').Split('/');
            foreach (GameObject go in GameObject.All)
            {
                if (!go.activeInHierarchy) continue;
                Transform t = go.transform;
                int i = parts.Length - 1;
                while (i >= 0 && t != null && t.name == parts[i]) { t = t.parent; i--; }
                if (i < 0 && (!fromRoot || t == null)) found.Add(go);
            }
            return found;
        }

        /// <summary>The log lines and the newly shown label text since the last report ("label path: text").</summary>
        public string Report()
        {
            StringBuilder sb = new StringBuilder();
            lock (m_NewLog)
            {
                foreach (string l in m_NewLog) sb.AppendLine(l);
                m_NewLog.Clear();
            }
            string scene = SceneManager.GetActiveScene().name;
            if (scene != m_Scene)
            {
                m_Scene = scene;
                sb.AppendLine("[scene] " + scene);
            }
            List<UILabel> live = Components<UILabel>();
            HashSet<UILabel> seen = new HashSet<UILabel>(live);
            foreach (UILabel gone in new List<UILabel>(m_Shown.Keys))
                if (!seen.Contains(gone)) m_Shown.Remove(gone);
            foreach (UILabel label in live)
            {
                string now = label.gameObject.activeInHierarchy ? label.text : null;
                string before;
                bool known = m_Shown.TryGetValue(label, out before);
                m_Shown[label] = now;
                if (string.IsNullOrEmpty(now) || (known && before == now)) continue;
                sb.AppendLine("label " + PathOf(label.gameObject) + ": " + OneLine(now));
            }
            return sb.ToString();
        }

        /// <summary>Stops the game: OnApplicationQuit to the scripts, the engine state forgotten, the server stopped.</summary>
        public void Dispose()
        {
            if (m_LogHandler == null) return;
            Player.Quit();
            Player.Log -= m_LogHandler;
            m_LogHandler = null;
            Player.Reset();
            if (Server != null) Server.Stop();
            Server = null;
            if (s_Current == this) s_Current = null;
        }

        public void Stop() { Dispose(); }

        // ------------------------------------------------------------ helpers

        static List<T> Components<T>() where T : Component
        {
            List<T> list = new List<T>();
            foreach (GameObject go in GameObject.All)
                list.AddRange(go.GetComponents<T>());
            return list;
        }

        /// <summary>The object's path from its root, "a/b/c".</summary>
        public static string PathOf(GameObject go)
        {
            string path = go.name;
            for (Transform t = go.transform.parent; t != null; t = t.parent) path = t.name + "/" + path;
            return path;
        }

        static string OneLine(string text)
        {
            return text.Replace("\r", "").Replace("\n", "\\n");
        }
    }
}
