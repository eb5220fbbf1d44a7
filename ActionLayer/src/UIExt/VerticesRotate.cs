/*
 * Rotates every vertex of the graphic by progress turns each time its mesh is rebuilt; the setter
 * marks the vertices dirty to force that rebuild.
 */
using UnityEngine;
using UnityEngine.UI;

namespace UIExt
{
    /// <summary>
    /// Turns a UI graphic's vertices about its pivot: progress 0 to 1 is one full turn.
    /// </summary>
    public class VerticesRotate : BaseMeshEffect
    {
        [SerializeField]
        private float _progress;

        public float progress
        {
            get { return _progress; }
            set
            {
                _progress = value;
                // With no graphic the value is only stored.
                if (graphic != null)
                {
                    graphic.SetVerticesDirty();
                }
            }
        }

        public override void ModifyMesh(VertexHelper vh)
        {
            if (!IsActive())
            {
                return;
            }
            // progress 0.25 gives rad π/2 (cos 0, sin 1), so a vertex at (1, 0) turns to (0, 1),
            // counter-clockwise.
            float rad = _progress * 2 * Mathf.PI;
            float cos = Mathf.Cos(rad), sin = Mathf.Sin(rad);
            UIVertex v = new UIVertex();
            for (int i = 0; i < vh.currentVertCount; i++)
            {
                vh.PopulateUIVertex(ref v, i);
                var p = v.position;
                v.position = new Vector3(p.x * cos - p.y * sin, p.x * sin + p.y * cos, p.z);
                vh.SetUIVertex(v, i);
            }
        }
    }
}
