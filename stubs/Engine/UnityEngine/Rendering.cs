// Stand-in for UnityEngine's camera, material, texture, sprite, renderer, light and animator types (engine not rebuilt): they hold values and draw nothing.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum FilterMode { Point = 0, Bilinear = 1, Trilinear = 2 }
    public enum TextureWrapMode { Repeat = 0, Clamp = 1 }
    public enum TextureFormat { Alpha8 = 1, RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }

    public class Camera : Behaviour
    {
        public Color backgroundColor = Color.black;
        public float orthographicSize = 5f;
        public bool orthographic = true;
        public float fieldOfView = 60f;
        public float nearClipPlane = 0.3f;
        public float farClipPlane = 1000f;
        public float depth;
        public int cullingMask = -1;

        /// <summary>The Camera on the active object tagged "MainCamera".</summary>
        public static Camera main
        {
            get
            {
                GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
                return go == null ? null : go.GetComponent<Camera>();
            }
        }

        // Plain orthographic mapping: the screen centre is the camera's position, one screen pixel per 2*orthographicSize/Screen.height world units.
        float UnitsPerPixel { get { return 2f * orthographicSize / Screen.height; } }

        /// <summary>
        /// The stub always uses this orthographic mapping and ignores orthographic, fieldOfView and
        /// rotation, unlike Unity, which projects with perspective when orthographic is false. With
        /// Screen.height 600 and orthographicSize 5, k is 1/60, so a point 60 pixels right of
        /// centre maps to c.x + 1.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            float k = UnitsPerPixel;
            return new Vector3(c.x + (p.x - Screen.width / 2f) * k, c.y + (p.y - Screen.height / 2f) * k, c.z + p.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            float k = UnitsPerPixel;
            return new Vector3((p.x - c.x) / k + Screen.width / 2f, (p.y - c.y) / k + Screen.height / 2f, p.z - c.z);
        }

        public Ray ScreenPointToRay(Vector3 pos)
        {
            Vector3 w = ScreenToWorldPoint(new Vector3(pos.x, pos.y, 0f));
            return new Ray(w, Vector3.forward);
        }
    }

    public class Shader : Object
    {
        /// <summary>A shader object with that name (nothing is compiled).</summary>
        public static Shader Find(string name) { return new Shader { name = name }; }
    }

    public class Material : Object
    {
        readonly Dictionary<string, float> m_Floats = new Dictionary<string, float>();
        readonly Dictionary<string, Texture> m_Textures = new Dictionary<string, Texture>();

        public Shader shader;
        public Color color = Color.white;

        public Material(Shader shader)
        {
            this.shader = shader;
            name = shader == null ? "" : shader.name;
        }

        public Material(Material source)
        {
            shader = source.shader;
            color = source.color;
            name = source.name;
            foreach (KeyValuePair<string, float> kv in source.m_Floats) m_Floats[kv.Key] = kv.Value;
            foreach (KeyValuePair<string, Texture> kv in source.m_Textures) m_Textures[kv.Key] = kv.Value;
        }

        public Texture mainTexture
        {
            get { return GetTexture("_MainTex"); }
            set { SetTexture("_MainTex", value); }
        }

        public void SetFloat(string name, float value) { m_Floats[name] = value; }
        public float GetFloat(string name) { return m_Floats.TryGetValue(name, out float v) ? v : 0f; }
        public void SetTexture(string name, Texture value) { m_Textures[name] = value; }
        public Texture GetTexture(string name) { return m_Textures.TryGetValue(name, out Texture t) ? t : null; }
    }

    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
        public FilterMode filterMode = FilterMode.Bilinear;
        public TextureWrapMode wrapMode = TextureWrapMode.Repeat;
    }

    public class Texture2D : Texture
    {
        public TextureFormat format;

        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }

        public Texture2D(int width, int height, TextureFormat format, bool mipChain)
        {
            this.width = width;
            this.height = height;
            this.format = format;
        }

        // Nothing is rendered, so there are no pixels to read; the texture keeps its size.
        public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps = true) { }
        public void Apply() { }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public Vector2 pivot { get; private set; }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite { texture = texture, rect = rect, pivot = pivot, name = texture == null ? "" : texture.name };
        }
    }

    public class Renderer : Component
    {
        Material m_Material;
        public bool enabled = true;
        public int sortingOrder;

        // Unity hands out the renderer's own material instance.
        public Material material
        {
            get
            {
                if (m_Material == null) m_Material = new Material(Shader.Find("Default"));
                return m_Material;
            }
            set { m_Material = value; }
        }

        public Material sharedMaterial
        {
            // In Unity, sharedMaterial is the asset shared across renderers and material is a
            // per-renderer copy. Here both return the same object.
            get { return material; }
            set { m_Material = value; }
        }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class MeshRenderer : Renderer { }

    public class Light : Behaviour
    {
        public float intensity = 1f;
        public Color color = Color.white;
    }

    public class Animator : Behaviour
    {
        /// <summary>The last state asked for with Play.</summary>
        public string CurrentState { get; private set; }
        public float speed = 1f;

        public void Play(string stateName) { CurrentState = stateName; }
    }

    public static class GUILayout
    {
        public static void Space(float pixels) { }
    }
}
