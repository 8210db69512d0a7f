// Stand-in for the game's web server: HttpListener on 127.0.0.1, cookie sessions, the request log and the patch files (the socket part is in SocketServer.cs).
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Threading;

namespace GameServer
{
    /// <summary>One request as the server saw it.</summary>
    public class RequestRecord
    {
        public string Method;
        public string Name;                                 // "GAME_START", "AuthGooglePlus/AUTHCHECKER/?code=..", "patch/..."
        public Dictionary<string, string> Fields = new Dictionary<string, string>();
        public string Cookie;                               // the session cookie it came with (null when none)
        public int PlayerId;                                // the session's player after the request (0 = none)
        public string Reply;                                // the JSON answered (null for patch files and unknown names)
    }

    public partial class Server
    {
        class Session { public string Cookie; public int PlayerId; }

        public const string CookieName = "SID";

        /// <summary>Lock this while reading Players or a Player from another thread.</summary>
        public readonly object Sync = new object();
        /// <summary>Accounts by id.</summary>
        public readonly Dictionary<int, Player> Players = new Dictionary<int, Player>();
        /// <summary>Coupon codes EVENT_CODE accepts, code -> gold (empty unless a test adds some).</summary>
        public readonly Dictionary<string, int> Coupons = new Dictionary<string, int>();

        public string TablesPath;
        public string PatchPath;
        /// <summary>When set, the accounts are read from this file at Start and written back after each request.</summary>
        public string StateFile;
        public Tables Tables { get; private set; }
        public int Port { get; private set; }
        public string Url { get { return "http://127.0.0.1:" + Port + "/"; } }
        public string PatchUrl { get { return Url + "patch/"; } }

        readonly Dictionary<string, Session> m_Sessions = new Dictionary<string, Session>();
        readonly List<RequestRecord> m_Log = new List<RequestRecord>();
        HttpListener m_Listener;
        Thread m_Thread;
        Random m_Random;
        int m_Seed = 1;
        int m_NextSession = 1;
        int m_NextPlayerId = 1001;

        static readonly JsonSerializerOptions s_Json = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
        static readonly JsonSerializerOptions s_State = new JsonSerializerOptions { IncludeFields = true };

        /// <summary>Null paths mean the repository's defaults (found by walking up to Game.sln).</summary>
        public Server(string tablesPath = null, string patchPath = null)
        {
            string root = FindRepoRoot();
            TablesPath = tablesPath ?? (root == null ? null : Path.Combine(root, "Assets", "StreamingAssets", "Windows", "DevTable", "TableData.unity3D"));
            PatchPath = patchPath ?? (root == null ? null : Path.Combine(root, "Assets", "Patch"));
            m_Random = new Random(m_Seed);
        }

        /// <summary>Seed of the generator that draws events and deaths; setting it restarts the sequence.</summary>
        public int Seed
        {
            get { return m_Seed; }
            set { lock (Sync) { m_Seed = value; m_Random = new Random(value); } }
        }

        /// <summary>Loads the tables and listens on 127.0.0.1:port (a free port when 0), and for the socket on a free port (SocketPort).</summary>
        public void Start(int port = 0)
        {
            Tables = Tables.Load(TablesPath);
            if (StateFile != null && File.Exists(StateFile))
            {
                foreach (Player p in JsonSerializer.Deserialize<List<Player>>(File.ReadAllText(StateFile), s_State))
                {
                    Players[p.Id] = p;
                    m_NextPlayerId = Math.Max(m_NextPlayerId, p.Id + 1);
                }
            }
            if (port == 0)
            {
                TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            Port = port;
            m_Listener = new HttpListener();
            m_Listener.Prefixes.Add(Url);
            m_Listener.Start();
            m_Thread = new Thread(Loop) { IsBackground = true, Name = "GameServer" };
            m_Thread.Start();
            StartSocket();
        }

        public void Stop()
        {
            if (m_Listener == null) return;
            StopSocket();
            m_Listener.Close();
            m_Listener = null;
            m_Thread.Join(2000);
        }

        /// <summary>A copy of the requests seen so far, oldest first.</summary>
        public List<RequestRecord> Requests { get { lock (Sync) return new List<RequestRecord>(m_Log); } }

        public void ClearRequests() { lock (Sync) m_Log.Clear(); }

        public Player GetPlayer(int id) { lock (Sync) { Player p; return Players.TryGetValue(id, out p) ? p : null; } }

        /// <summary>The player a Cookie header value (or just the "SID=n" part) is logged in as; null when none.</summary>
        public Player PlayerByCookie(string cookie)
        {
            lock (Sync)
            {
                Session s;
                string id = SessionId(cookie);
                return id != null && m_Sessions.TryGetValue(id, out s) ? GetPlayer(s.PlayerId) : null;
            }
        }

        public static string FindRepoRoot()
        {
            foreach (string start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
                for (DirectoryInfo d = new DirectoryInfo(start); d != null; d = d.Parent)
                    if (File.Exists(Path.Combine(d.FullName, "Game.sln"))) return d.FullName;
            return null;
        }

        void Loop()
        {
            while (true)
            {
                HttpListenerContext ctx;
                try { ctx = m_Listener.GetContext(); }
                catch (Exception) { return; }          // closed by Stop
                try { Serve(ctx); }
                catch (Exception e)
                {
                    Console.Error.WriteLine("GameServer: " + e);
                    try { ctx.Response.StatusCode = 500; ctx.Response.Close(); } catch (Exception) { }
                }
            }
        }

        void Serve(HttpListenerContext ctx)
        {
            HttpListenerRequest req = ctx.Request;
            string name = req.RawUrl.TrimStart('/');
            if (name.StartsWith("patch/"))
            {
                lock (Sync) m_Log.Add(new RequestRecord { Method = req.HttpMethod, Name = name, Cookie = req.Headers["Cookie"] });
                ServePatch(ctx, Uri.UnescapeDataString(name.Substring("patch/".Length)));
                return;
            }

            string body;
            using (StreamReader r = new StreamReader(req.InputStream, Encoding.UTF8)) body = r.ReadToEnd();
            Dictionary<string, string> fields = ParseForm(body);

            string reply;
            string setCookie = null;
            lock (Sync)
            {
                string cookieHeader = req.Headers["Cookie"];
                string sid = SessionId(cookieHeader);
                Session s;
                if (sid == null || !m_Sessions.TryGetValue(sid, out s))
                {
                    if (sid == null) { sid = CookieName + "=" + (m_NextSession++); setCookie = sid + "; path=/"; }
                    s = new Session { Cookie = sid };
                    m_Sessions[sid] = s;
                }
                // no sign-in service: only a guest's saved marker passes the check; a Google code is refused
                Dictionary<string, object> answer = name.StartsWith("AuthGooglePlus/") ? Reply(name.EndsWith("code=AUTOLOGIN") ? "" : "Err") : Handle(name.Split('?')[0], fields, s);
                reply = answer == null ? null : JsonSerializer.Serialize(answer, s_Json);
                m_Log.Add(new RequestRecord { Method = req.HttpMethod, Name = name, Fields = fields, Cookie = cookieHeader, PlayerId = s.PlayerId, Reply = reply });
                if (StateFile != null) File.WriteAllText(StateFile, JsonSerializer.Serialize(new List<Player>(Players.Values), s_State));
            }
            if (reply == null) { ctx.Response.StatusCode = 404; ctx.Response.Close(); return; }   // a name the client never sends
            if (setCookie != null) ctx.Response.Headers.Add("Set-Cookie", setCookie);
            Write(ctx, "application/json; charset=utf-8", Encoding.UTF8.GetBytes(reply));
        }

        // A file is sent as it is; a folder (an asset bundle "X.unity3D/") as a zip of its files.
        void ServePatch(HttpListenerContext ctx, string rel)
        {
            string path = PatchPath == null ? null : Path.Combine(PatchPath, rel.Replace('/', Path.DirectorySeparatorChar).TrimStart(Path.DirectorySeparatorChar));
            if (path != null && File.Exists(path)) { Write(ctx, "application/octet-stream", File.ReadAllBytes(path)); return; }
            if (path != null && Directory.Exists(path))
            {
                MemoryStream ms = new MemoryStream();
                using (ZipArchive zip = new ZipArchive(ms, ZipArchiveMode.Create, true))
                    foreach (string f in Directory.GetFiles(path))
                        using (Stream e = zip.CreateEntry(Path.GetFileName(f)).Open()) e.Write(File.ReadAllBytes(f));
                Write(ctx, "application/zip", ms.ToArray());
                return;
            }
            ctx.Response.StatusCode = 404;
            ctx.Response.Close();
        }

        static void Write(HttpListenerContext ctx, string type, byte[] data)
        {
            ctx.Response.ContentType = type;
            ctx.Response.ContentLength64 = data.Length;
            ctx.Response.OutputStream.Write(data, 0, data.Length);
            ctx.Response.Close();
        }

        // "SID=3" out of a Cookie header (the client echoes the whole Set-Cookie value back).
        static string SessionId(string cookie)
        {
            if (string.IsNullOrEmpty(cookie)) return null;
            foreach (string part in cookie.Split(';'))
                if (part.Trim().StartsWith(CookieName + "=")) return part.Trim();
            return null;
        }

        static Dictionary<string, string> ParseForm(string body)
        {
            Dictionary<string, string> f = new Dictionary<string, string>();
            foreach (string pair in body.Split('&', StringSplitOptions.RemoveEmptyEntries))
            {
                int eq = pair.IndexOf('=');
                string k = eq < 0 ? pair : pair.Substring(0, eq);
                string v = eq < 0 ? "" : pair.Substring(eq + 1);
                f[WebUtility.UrlDecode(k)] = WebUtility.UrlDecode(v);
            }
            return f;
        }
    }
}
