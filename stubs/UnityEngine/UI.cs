// Stand-in for the Unity engine (not the real engine): the UnityEngine.UI graphics, slider and mesh effects, and
// Color32. Nothing is drawn or laid out; the components keep what the code sets so it can be read back.
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public struct Color32
    {
        public byte r, g, b, a;
        public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        static byte B(float v) { return (byte)Mathf.Round(Mathf.Clamp01(v) * 255f); }
        public static implicit operator Color32(Color c) { return new Color32(B(c.r), B(c.g), B(c.b), B(c.a)); }
        public static implicit operator Color(Color32 c) { return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f); }
    }

    public struct UIVertex
    {
        public Vector3 position;
        public Color32 color;
    }
}

namespace UnityEngine.UI
{
    public abstract class Graphic : UIBehaviour
    {
        static Material s_DefaultMaterial;
        Material m_Material;

        public virtual Color color { get; set; } = Color.white;
        /// <summary>The material set on this graphic, or the shared default UI material when none is set.</summary>
        public virtual Material material
        {
            get
            {
                if (m_Material != null) return m_Material;
                if (s_DefaultMaterial == null) s_DefaultMaterial = new Material(Shader.Find("UI/Default")) { name = "Default UI Material" };
                return s_DefaultMaterial;
            }
            set { m_Material = value; }
        }

        /// <summary>The mesh is not rebuilt here (nothing is drawn), so marking it dirty does nothing.</summary>
        public virtual void SetVerticesDirty() { }
    }

    public abstract class MaskableGraphic : Graphic { }

    public class Text : MaskableGraphic
    {
        public virtual string text { get; set; } = "";
        public int fontSize { get; set; } = 14;

        /// <summary>
        /// Estimated without a font: half the font size per narrow character and the full size per wide (CJK) one,
        /// on the longest line.
        /// </summary>
        public virtual float preferredWidth
        {
            get
            {
                float best = 0f;
                foreach (string line in (text ?? "").Split('\n'))
                {
                    float w = 0f;
                    foreach (char c in line) w += c > 0x2E7F ? fontSize : fontSize * 0.5f;
                    best = Mathf.Max(best, w);
                }
                return best;
            }
        }
        /// <summary>One font size per line.</summary>
        public virtual float preferredHeight { get { return string.IsNullOrEmpty(text) ? 0f : (text.Split('\n').Length) * fontSize; } }
    }

    public class Image : MaskableGraphic
    {
        Sprite m_OverrideSprite;
        public Sprite sprite { get; set; }
        /// <summary>Shown instead of sprite while set; reading it gives the sprite shown.</summary>
        public Sprite overrideSprite
        {
            get { return m_OverrideSprite != null ? m_OverrideSprite : sprite; }
            set { m_OverrideSprite = value; }
        }
    }

    public class RawImage : MaskableGraphic
    {
        public Texture texture { get; set; }
        public Rect uvRect { get; set; } = new Rect(0f, 0f, 1f, 1f);
    }

    public class Mask : UIBehaviour { }

    public class Slider : UIBehaviour
    {
        public class SliderEvent : UnityEvent<float> { }

        float m_Value;
        public float minValue { get; set; }
        public float maxValue { get; set; } = 1f;
        public SliderEvent onValueChanged { get; set; } = new SliderEvent();

        /// <summary>Clamped to [minValue, maxValue]; a change calls onValueChanged with the new value.</summary>
        public virtual float value
        {
            get { return m_Value; }
            set
            {
                float v = Mathf.Clamp(value, minValue, maxValue);
                if (v == m_Value) return;
                m_Value = v;
                onValueChanged.Invoke(v);
            }
        }
    }

    public class VertexHelper
    {
        readonly List<UIVertex> m_Vertices = new List<UIVertex>();

        public int currentVertCount { get { return m_Vertices.Count; } }
        public void PopulateUIVertex(ref UIVertex vertex, int i) { vertex = m_Vertices[i]; }
        public void SetUIVertex(UIVertex vertex, int i) { m_Vertices[i] = vertex; }
    }

    public abstract class BaseMeshEffect : UIBehaviour
    {
        protected Graphic graphic { get { return GetComponent<Graphic>(); } }
        public abstract void ModifyMesh(VertexHelper vh);
    }

    /// <summary>The shadow is not drawn; ModifyMesh leaves the mesh as it is.</summary>
    public class Shadow : BaseMeshEffect
    {
        public Color effectColor { get; set; } = new Color(0f, 0f, 0f, 0.5f);
        public Vector2 effectDistance { get; set; } = new Vector2(1f, -1f);
        public override void ModifyMesh(VertexHelper vh) { }
    }

    public class Outline : Shadow { }
}
