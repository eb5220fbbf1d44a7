// Stand-in for the Unity engine (not the real engine): meshes, renderers, materials, shaders, textures, text assets,
// particles, lights and canvases. Nothing is drawn; each class keeps the state the code sets so it can be read back.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Mesh : Object
    {
        Vector3[] m_Vertices = new Vector3[0];
        Vector2[] m_Uv = new Vector2[0];
        Color[] m_Colors = new Color[0];
        int[] m_Triangles = new int[0];
        internal Object m_Owner;

        static T[] Copy<T>(T[] a) { return a == null ? new T[0] : (T[])a.Clone(); }
        // As in the engine, the getters hand out copies, so editing a returned array leaves the mesh unchanged.
        public Vector3[] vertices { get { return Copy(m_Vertices); } set { m_Vertices = Copy(value); } }
        public Vector2[] uv { get { return Copy(m_Uv); } set { m_Uv = Copy(value); } }
        public Color[] colors { get { return Copy(m_Colors); } set { m_Colors = Copy(value); } }
        public int[] triangles { get { return Copy(m_Triangles); } set { m_Triangles = Copy(value); } }

        public void Clear()
        {
            m_Vertices = new Vector3[0]; m_Uv = new Vector2[0];
            m_Colors = new Color[0]; m_Triangles = new int[0];
        }

        /// <summary>Normals are the renderer's business: nothing here reads them, so there is nothing to keep.</summary>
        public void RecalculateNormals() { }

        internal Mesh Duplicate()
        {
            // The arrays are never changed in place, so the copy may share them.
            return new Mesh
            {
                name = name + " Instance", m_Vertices = m_Vertices, m_Uv = m_Uv,
                m_Colors = m_Colors, m_Triangles = m_Triangles
            };
        }
    }

    public sealed class MeshFilter : Component
    {
        Mesh m_Mesh;
        /// <summary>Like the engine, the first read gives this filter its own copy of the shared mesh.</summary>
        public Mesh mesh
        {
            get
            {
                if (m_Mesh == null || m_Mesh.m_Owner != this)
                {
                    m_Mesh = m_Mesh == null ? new Mesh() : m_Mesh.Duplicate();
                    m_Mesh.m_Owner = this;
                }
                return m_Mesh;
            }
            set { m_Mesh = value; }
        }
    }

    public class Renderer : Component
    {
        Material[] m_Materials = new Material[0];

        public Material sharedMaterial
        {
            get { return m_Materials.Length > 0 ? m_Materials[0] : null; }
            set
            {
                var m = m_Materials.Length > 0 ? (Material[])m_Materials.Clone() : new Material[1];
                m[0] = value;
                m_Materials = m;
            }
        }

        /// <summary>The first read gives this renderer its own copy of the shared material, as in the engine.</summary>
        public Material material { get { return Instance(0); } set { sharedMaterial = value; } }

        public Material[] materials
        {
            get
            {
                for (int i = 0; i < m_Materials.Length; i++) Instance(i);
                return (Material[])m_Materials.Clone();
            }
            set { m_Materials = value == null ? new Material[0] : (Material[])value.Clone(); }
        }

        Material Instance(int i)
        {
            if (i >= m_Materials.Length) return null;
            Material m = m_Materials[i];
            if (m != null && m.m_Owner != this)
            {
                m = new Material(m) { name = m.name + " (Instance)", m_Owner = this };
                m_Materials[i] = m;
            }
            return m;
        }
    }

    public class MeshRenderer : Renderer { }

    public class SkinnedMeshRenderer : Renderer { }

    public sealed class LineRenderer : Renderer
    {
        Vector3[] m_Positions = new Vector3[0];
        public int positionCount { get { return m_Positions.Length; } }
        public void SetVertexCount(int count) { Array.Resize(ref m_Positions, count); }
        public void SetPosition(int index, Vector3 position) { m_Positions[index] = position; }
    }

    public sealed class Shader : Object
    {
        static readonly Dictionary<string, Shader> s_Shaders = new Dictionary<string, Shader>();
        static readonly Dictionary<string, int> s_Ids = new Dictionary<string, int>();
        static readonly Dictionary<int, float> s_GlobalFloats = new Dictionary<int, float>();

        public static void SetGlobalFloat(string name, float value) { s_GlobalFloats[PropertyToID(name)] = value; }
        public static float GetGlobalFloat(string name)
        {
            float v;
            s_GlobalFloats.TryGetValue(PropertyToID(name), out v);
            return v;
        }

        /// <summary>Every name finds a shader (there is no build to miss it from); the same name gives the same shader.</summary>
        public static Shader Find(string name)
        {
            if (name == null) return null;
            Shader s;
            if (!s_Shaders.TryGetValue(name, out s) || s == null) s_Shaders[name] = s = new Shader { name = name };
            return s;
        }

        /// <summary>The id the material setters and getters that take an int use for this property name.</summary>
        public static int PropertyToID(string name)
        {
            int id;
            if (!s_Ids.TryGetValue(name, out id)) s_Ids[name] = id = s_Ids.Count + 1;
            return id;
        }
    }

    public class Material : Object
    {
        readonly Dictionary<int, object> m_Values;
        internal Object m_Owner;

        public Material(Shader shader) { this.shader = shader; m_Values = new Dictionary<int, object>(); }
        public Material(Material source)
        {
            name = source.name;
            shader = source.shader;
            m_Values = new Dictionary<int, object>(source.m_Values);
        }

        public Shader shader { get; set; }
        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }

        T Get<T>(int id) { object v; return m_Values.TryGetValue(id, out v) && v is T ? (T)v : default(T); }

        public void SetFloat(string name, float value) { SetFloat(Shader.PropertyToID(name), value); }
        public void SetFloat(int nameID, float value) { m_Values[nameID] = value; }
        public float GetFloat(string name) { return GetFloat(Shader.PropertyToID(name)); }
        public float GetFloat(int nameID) { return Get<float>(nameID); }
        // Ints are kept as floats, as the engine does.
        public void SetInt(string name, int value) { SetFloat(name, value); }
        public void SetInt(int nameID, int value) { SetFloat(nameID, value); }
        public void SetColor(string name, Color value) { SetColor(Shader.PropertyToID(name), value); }
        public void SetColor(int nameID, Color value) { m_Values[nameID] = value; }
        public Color GetColor(string name) { return Get<Color>(Shader.PropertyToID(name)); }
        public void SetVector(string name, Vector4 value) { SetVector(Shader.PropertyToID(name), value); }
        public void SetVector(int nameID, Vector4 value) { m_Values[nameID] = value; }
        public Vector4 GetVector(string name) { return Get<Vector4>(Shader.PropertyToID(name)); }
        public void SetTexture(string name, Texture value) { SetTexture(Shader.PropertyToID(name), value); }
        public void SetTexture(int nameID, Texture value) { m_Values[nameID] = value; }
        public Texture GetTexture(string name) { return Get<Texture>(Shader.PropertyToID(name)); }
    }

    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
    }

    public sealed class Texture2D : Texture
    {
        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }
        public Texture2D(int width, int height, TextureFormat format, bool mipmap)
        {
            this.width = width; this.height = height; this.format = format;
        }

        public TextureFormat format { get; private set; }

        /// <summary>Takes the size from a PNG or JPEG header; the pixels are not decoded.</summary>
        public bool LoadImage(byte[] data)
        {
            int w = 0, h = 0;
            if (data != null && data.Length >= 24 && data[0] == 0x89 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G')
            {
                w = data[16] << 24 | data[17] << 16 | data[18] << 8 | data[19];
                h = data[20] << 24 | data[21] << 16 | data[22] << 8 | data[23];
            }
            else if (data != null && data.Length > 4 && data[0] == 0xFF && data[1] == 0xD8)
            {
                // Walk the JPEG segments to the first start-of-frame marker (C0-CF, but not C4, C8 or CC).
                for (int i = 2; i + 8 < data.Length && data[i] == 0xFF; i += 2 + (data[i + 2] << 8 | data[i + 3]))
                {
                    byte m = data[i + 1];
                    if (m >= 0xC0 && m <= 0xCF && m != 0xC4 && m != 0xC8 && m != 0xCC)
                    {
                        h = data[i + 5] << 8 | data[i + 6];
                        w = data[i + 7] << 8 | data[i + 8];
                        break;
                    }
                }
            }
            if (w <= 0 || h <= 0)
            {
                // The engine shows a small question-mark texture when the data cannot be read.
                width = height = 8;
                return false;
            }
            width = w; height = h;
            format = TextureFormat.RGBA32;
            return true;
        }

        // Uploading to the GPU and reading back from the screen are not rebuilt.
        public void Apply(bool updateMipmaps = true, bool makeNoLongerReadable = false) { }
        public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps = true) { }
    }

    public sealed class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth, RenderTextureFormat format = RenderTextureFormat.Default)
        {
            this.width = width; this.height = height; this.depth = depth; this.format = format;
        }

        public int depth { get; set; }
        public RenderTextureFormat format { get; set; }
        public static RenderTexture active { get; set; }

        public static RenderTexture GetTemporary(int width, int height, int depthBuffer = 0,
            RenderTextureFormat format = RenderTextureFormat.Default, RenderTextureReadWrite readWrite = RenderTextureReadWrite.Default,
            int antiAliasing = 1)
        {
            return new RenderTexture(width, height, depthBuffer, format);
        }
        public static void ReleaseTemporary(RenderTexture temp) { }
    }

    public class TextAsset : Object
    {
        public TextAsset(string text) { this.text = text; }
        public string text { get; private set; }
    }

    public sealed class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite { texture = texture, rect = rect };
        }
    }

    public sealed class ParticleSystem : Component
    {
        /// <summary>Playback position in seconds, moved by Simulate.</summary>
        public float time { get; set; }
        public void Simulate(float t, bool withChildren, bool restart)
        {
            time = restart ? t : time + t;
            if (withChildren)
                foreach (var p in GetComponentsInChildren<ParticleSystem>())
                    if (p != this) p.Simulate(t, false, restart);
        }
    }

    public sealed class ParticleEmitter : Component
    {
        public bool emit { get; set; }
    }

    public sealed class Light : Behaviour
    {
        public float intensity { get; set; } = 1f;
    }

    public sealed class Canvas : Behaviour { }

    public sealed class CanvasGroup : Component
    {
        public float alpha { get; set; } = 1f;
    }
}
