// Stand-in for UnityEngine's AssetBundle, TextAsset and the load requests (engine not rebuilt): a bundle is a folder (or, in memory, a zip) whose files are its assets.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        readonly byte[] m_Bytes;

        public TextAsset() : this("") { }
        public TextAsset(string text) { m_Bytes = Encoding.UTF8.GetBytes(text ?? ""); }
        internal TextAsset(string name, byte[] bytes) { this.name = name; m_Bytes = bytes; }

        public byte[] bytes { get { return m_Bytes; } }
        public string text { get { return Encoding.UTF8.GetString(m_Bytes); } }
        public override string ToString() { return text; }
    }

    public sealed class AssetBundleRequest : AsyncOperation
    {
        public Object asset { get; internal set; }
    }

    public sealed class AssetBundleCreateRequest : AsyncOperation
    {
        public AssetBundle assetBundle { get; internal set; }
    }

    public sealed class AssetBundle : Object
    {
        // File name -> bytes (read from the folder on demand, or held from a zip).
        readonly string m_Folder;
        readonly Dictionary<string, byte[]> m_Files;
        readonly Dictionary<string, Object> m_Loaded = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);

        AssetBundle(string name, string folder, Dictionary<string, byte[]> files)
        {
            this.name = name;
            m_Folder = folder;
            m_Files = files;
        }

        /// <summary>A bundle over a folder such as ".../TableData.unity3D/".</summary>
        public static AssetBundle FromFolder(string folder)
        {
            string dir = folder.TrimEnd('/', '\\');
            return new AssetBundle(BundleName(dir), dir, null);
        }

        // A bundle held in memory is a zip of its files.
        internal static AssetBundle FromZip(string name, byte[] data)
        {
            if (data == null || data.Length < 4 || data[0] != 'P' || data[1] != 'K') return null;
            try
            {
                Dictionary<string, byte[]> files = new Dictionary<string, byte[]>(StringComparer.OrdinalIgnoreCase);
                using (ZipArchive zip = new ZipArchive(new MemoryStream(data), ZipArchiveMode.Read))
                {
                    foreach (ZipArchiveEntry e in zip.Entries)
                    {
                        if (e.FullName.EndsWith("/")) continue;
                        using (Stream s = e.Open())
                        using (MemoryStream ms = new MemoryStream())
                        {
                            s.CopyTo(ms);
                            files[Path.GetFileName(e.FullName)] = ms.ToArray();
                        }
                    }
                }
                return new AssetBundle(name, null, files);
            }
            catch (InvalidDataException) { return null; }
        }

        static string BundleName(string path)
        {
            string n = Path.GetFileName(path);
            return n.EndsWith(".unity3D", StringComparison.OrdinalIgnoreCase) ? n.Substring(0, n.Length - ".unity3D".Length) : n;
        }

        public static AssetBundleCreateRequest LoadFromMemoryAsync(byte[] binary)
        {
            // Accepts only a zip in this stub, where Unity reads its own bundle format, and the
            // bundle is built before the request is returned instead of in the background.
            AssetBundle b = FromZip("", binary);
            if (b == null) Debug.LogError("The AssetBundle can't be loaded because it is not a valid bundle.");
            return new AssetBundleCreateRequest { assetBundle = b };
        }

        IEnumerable<string> FileNames()
        {
            if (m_Files != null) return m_Files.Keys;
            if (m_Folder == null || !Directory.Exists(m_Folder)) return new string[0];
            List<string> names = new List<string>();
            foreach (string f in Directory.GetFiles(m_Folder)) names.Add(Path.GetFileName(f));
            names.Sort(StringComparer.Ordinal);
            return names;
        }

        // The file whose name (with or without extension) matches, ignoring case.
        string FindFile(string assetName)
        {
            foreach (string f in FileNames())
                if (string.Equals(f, assetName, StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(Path.GetFileNameWithoutExtension(f), assetName, StringComparison.OrdinalIgnoreCase)) return f;
            return null;
        }

        Object LoadFile(string file)
        {
            if (m_Loaded.TryGetValue(file, out Object cached)) return cached;
            byte[] data = m_Files != null ? m_Files[file] : File.ReadAllBytes(Path.Combine(m_Folder, file));
            string assetName = Path.GetFileNameWithoutExtension(file);
            string ext = Path.GetExtension(file).ToLowerInvariant();
            Object asset;
            // An AudioClip here carries only its name, with none of the file's sound, while Unity
            // gives a playable clip.
            if (ext == ".wav" || ext == ".ogg" || ext == ".mp3") asset = new AudioClip { name = assetName };
            else if (ext == ".png" || ext == ".jpg" || ext == ".jpeg") asset = ImageTexture(assetName, data);
            else asset = new TextAsset(assetName, data);
            m_Loaded[file] = asset;
            return asset;
        }

        /// <summary>
        /// Only the size is read, from the PNG header's width and height fields, and no pixels
        /// reach the texture; a JPEG or other data gives 8 by 8, where Unity decodes the image.
        /// </summary>
        internal static Texture2D ImageTexture(string name, byte[] data)
        {
            int w = 8, h = 8;
            if (data != null && data.Length >= 24 && data[0] == 0x89 && data[1] == (byte)'P')
            {
                w = (data[16] << 24) | (data[17] << 16) | (data[18] << 8) | data[19];
                h = (data[20] << 24) | (data[21] << 16) | (data[22] << 8) | data[23];
            }
            return new Texture2D(w, h) { name = name };
        }

        public Object LoadAsset(string name) { return LoadAsset(name, typeof(Object)); }

        public Object LoadAsset(string name, Type type)
        {
            string file = FindFile(name);
            if (file == null) return null;
            Object asset = LoadFile(file);
            return type.IsInstanceOfType(asset) ? asset : null;
        }

        public T LoadAsset<T>(string name) where T : Object { return LoadAsset(name, typeof(T)) as T; }

        public AssetBundleRequest LoadAssetAsync(string name, Type type)
        {
            // Loads at once in this stub; Unity loads in the background.
            return new AssetBundleRequest { asset = LoadAsset(name, type) };
        }

        public bool Contains(string name) { return FindFile(name) != null; }

        public string[] GetAllAssetNames()
        {
            List<string> names = new List<string>(FileNames());
            return names.ToArray();
        }

        /// <summary>The asset named like the bundle, else its first file.</summary>
        public Object mainAsset
        {
            get
            {
                string file = FindFile(name);
                if (file == null) foreach (string f in FileNames()) { file = f; break; }
                return file == null ? null : LoadFile(file);
            }
        }

        public void Unload(bool unloadAllLoadedObjects)
        {
            if (unloadAllLoadedObjects) foreach (Object o in m_Loaded.Values) o.m_Destroyed = true;
            m_Loaded.Clear();
            m_Destroyed = true;
        }
    }
}
