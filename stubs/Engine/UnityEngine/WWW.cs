// Stand-in for UnityEngine's WWW and WWWForm (engine not rebuilt): file:// is read from disk, http(s):// is sent with HttpClient and waited for, so isDone is true at once.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;

namespace UnityEngine
{
    public class WWWForm
    {
        readonly List<KeyValuePair<string, string>> m_Fields = new List<KeyValuePair<string, string>>();

        public void AddField(string fieldName, string value) { m_Fields.Add(new KeyValuePair<string, string>(fieldName, value ?? "")); }
        public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString(System.Globalization.CultureInfo.InvariantCulture)); }

        public Dictionary<string, string> headers
        {
            get { return new Dictionary<string, string> { { "Content-Type", "application/x-www-form-urlencoded" } }; }
        }

        /// <summary>The fields url-encoded: "a=1&amp;b=x+y".</summary>
        public byte[] data
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                foreach (KeyValuePair<string, string> kv in m_Fields)
                {
                    if (sb.Length > 0) sb.Append('&');
                    sb.Append(WebUtility.UrlEncode(kv.Key)).Append('=').Append(WebUtility.UrlEncode(kv.Value));
                }
                return Encoding.UTF8.GetBytes(sb.ToString());
            }
        }
    }

    public class WWW : CustomYieldInstruction, IDisposable
    {
        static readonly HttpClient s_Http = new HttpClient(new HttpClientHandler { UseCookies = false }) { Timeout = TimeSpan.FromSeconds(30) };

        readonly string m_Url;
        byte[] m_Bytes = new byte[0];
        string m_Error;
        string m_Folder;
        AssetBundle m_Bundle;
        readonly Dictionary<string, string> m_ResponseHeaders = new Dictionary<string, string>();

        public WWW(string url) : this(url, (byte[])null, null) { }

        public WWW(string url, WWWForm form) : this(url, form == null ? null : form.data, form == null ? null : form.headers) { }

        public WWW(string url, byte[] postData) : this(url, postData, null) { }

        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            m_Url = url;
            if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase)) ReadFile(url);
            else if (url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || url.StartsWith("https://", StringComparison.OrdinalIgnoreCase)) Send(url, postData, headers);
            else m_Error = "Unsupported URL";
        }

        /// <summary>
        /// The version is ignored and nothing is cached, so each call loads anew, unlike Unity,
        /// which caches bundles by version.
        /// </summary>
        public static WWW LoadFromCacheOrDownload(string url, int version) { return new WWW(url); }

        void ReadFile(string url)
        {
            string path = Uri.UnescapeDataString(url.Substring("file://".Length));
            if (Directory.Exists(path)) m_Folder = path;           // a bundle folder "X.unity3D/"
            else if (File.Exists(path)) m_Bytes = File.ReadAllBytes(path);
            else m_Error = "Couldn't open file " + path;
        }

        void Send(string url, byte[] postData, Dictionary<string, string> headers)
        {
            try
            {
                HttpRequestMessage req = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, url);
                string contentType = "application/x-www-form-urlencoded";
                if (headers != null)
                    foreach (KeyValuePair<string, string> h in headers)
                    {
                        if (string.Equals(h.Key, "Content-Type", StringComparison.OrdinalIgnoreCase)) contentType = h.Value;
                        else req.Headers.TryAddWithoutValidation(h.Key, h.Value);
                    }
                if (postData != null)
                {
                    req.Content = new ByteArrayContent(postData);
                    req.Content.Headers.TryAddWithoutValidation("Content-Type", contentType);
                }
                // The request is sent synchronously, so the constructor blocks until the response
                // arrives or the 30-second timeout passes, unlike Unity's WWW, which returns at
                // once and downloads in the background.
                using (HttpResponseMessage resp = s_Http.Send(req))
                {
                    using (MemoryStream ms = new MemoryStream())
                    {
                        resp.Content.ReadAsStream().CopyTo(ms);
                        m_Bytes = ms.ToArray();
                    }
                    m_ResponseHeaders["STATUS"] = "HTTP/" + resp.Version + " " + (int)resp.StatusCode + " " + resp.ReasonPhrase;
                    AddHeaders(resp.Headers);
                    AddHeaders(resp.Content.Headers);
                    if (!resp.IsSuccessStatusCode) m_Error = (int)resp.StatusCode + " " + resp.ReasonPhrase;
                }
            }
            catch (Exception e)
            {
                m_Error = e.InnerException != null ? e.InnerException.Message : e.Message;
            }
        }

        // Keys upper case; the first value of a repeated header is kept.
        void AddHeaders(System.Net.Http.Headers.HttpHeaders headers)
        {
            foreach (KeyValuePair<string, IEnumerable<string>> h in headers)
            {
                string key = h.Key.ToUpperInvariant();
                if (m_ResponseHeaders.ContainsKey(key)) continue;
                foreach (string v in h.Value) { m_ResponseHeaders[key] = v; break; }
            }
        }

        public string url { get { return m_Url; } }
        /// <summary>
        /// Always true, unlike Unity, where it turns true only when the download ends. progress and
        /// uploadProgress are likewise fixed at 1.
        /// </summary>
        public bool isDone { get { return true; } }
        public float progress { get { return 1f; } }
        public float uploadProgress { get { return 1f; } }
        public string error { get { return m_Error; } }
        public byte[] bytes { get { return m_Bytes; } }
        public string text { get { return Encoding.UTF8.GetString(m_Bytes); } }
        public Dictionary<string, string> responseHeaders { get { return m_ResponseHeaders; } }
        public override bool keepWaiting { get { return !isDone; } }

        string FileNameWithoutExtension
        {
            get
            {
                string u = m_Url.TrimEnd('/');
                int q = u.IndexOf('?');
                if (q >= 0) u = u.Substring(0, q);
                return Path.GetFileNameWithoutExtension(u.Substring(u.LastIndexOf('/') + 1));
            }
        }

        public AssetBundle assetBundle
        {
            get
            {
                if (m_Bundle != null || m_Error != null) return m_Bundle;
                if (m_Folder != null) m_Bundle = AssetBundle.FromFolder(m_Folder);
                else
                {
                    m_Bundle = AssetBundle.FromZip(FileNameWithoutExtension, m_Bytes);
                    if (m_Bundle == null) Debug.LogError("The AssetBundle '" + m_Url + "' can't be loaded because it is not a valid bundle.");
                }
                return m_Bundle;
            }
        }

        public Texture2D texture { get { return m_Error != null ? null : AssetBundle.ImageTexture(FileNameWithoutExtension, m_Bytes); } }

        /// <summary>
        /// The clip holds only a name and no sample data, unlike Unity, which decodes the
        /// downloaded audio.
        /// </summary>
        public AudioClip audioClip { get { return m_Error != null ? null : new AudioClip { name = FileNameWithoutExtension }; } }

        public void Dispose() { }
    }
}
