using System.Collections.Generic;

namespace UnityEngine.UI
{
    /// <summary>
    /// Colours a text from top to bottom by its gradient points: a point at scale 0 colours the top,
    /// at 1 the bottom, and heights in between blend the two nearest points. The vertex colours are
    /// multiplied by the gradient.
    /// </summary>
    public class GradientText : BaseMeshEffect
    {
        public struct PointColor
        {
            public float scale;
            public Color color;
        }

        // Kept in ascending scale.
        public List<PointColor> points = new List<PointColor>();

        /// <summary>
        /// Keeps the first lastCount points and drops the rest.
        /// </summary>
        public void ResetPointColors(int lastCount)
        {
            if (lastCount < points.Count)
            {
                points.RemoveRange(lastCount, points.Count - lastCount);
            }
            SetDirty();
        }

        public void AddPointColors(float scale, Color color)
        {
            int i = 0;
            while (i < points.Count && points[i].scale <= scale)
            {
                i++;
            }
            points.Insert(i, new PointColor() { scale = scale, color = color });
            SetDirty();
        }

        private void SetDirty()
        {
            if (graphic != null)
            {
                graphic.SetVerticesDirty();
            }
        }

        private Color Evaluate(float scale)
        {
            if (scale <= points[0].scale)
            {
                return points[0].color;
            }
            for (int i = 1; i < points.Count; i++)
            {
                if (scale <= points[i].scale)
                {
                    var a = points[i - 1];
                    var b = points[i];
                    return Color.Lerp(a.color, b.color, (scale - a.scale) / (b.scale - a.scale));
                }
            }
            return points[points.Count - 1].color;
        }

        public override void ModifyMesh(VertexHelper vh)
        {
            if (!IsActive() || points.Count == 0 || vh.currentVertCount == 0)
            {
                return;
            }
            UIVertex v = new UIVertex();
            float top = float.MinValue, bottom = float.MaxValue;
            for (int i = 0; i < vh.currentVertCount; i++)
            {
                vh.PopulateUIVertex(ref v, i);
                top = Mathf.Max(top, v.position.y);
                bottom = Mathf.Min(bottom, v.position.y);
            }
            float height = top - bottom;
            for (int i = 0; i < vh.currentVertCount; i++)
            {
                vh.PopulateUIVertex(ref v, i);
                float scale = height > 0 ? (top - v.position.y) / height : 0;
                v.color = (Color)v.color * Evaluate(scale);
                vh.SetUIVertex(v, i);
            }
        }
    }
}
