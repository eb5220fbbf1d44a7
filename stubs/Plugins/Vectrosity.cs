// Stand-in for the Vectrosity plug-in (not the real library): VectorLine keeps its points and builds
// splines through them, and has its object in the scene until Destroy; drawing is a renderer's job, so
// Draw3D draws nothing.
using UnityEngine;

namespace Vectrosity
{
    public enum LineType
    {
        Continuous
    }

    public enum Joins
    {
        Weld
    }

    public class VectorLine
    {
        private static Camera camera3D;

        public Vector3[] points3;
        public float textureScale;
        private GameObject gameObject;

        public VectorLine(string name, Vector3[] points, Material material, float width, LineType lineType, Joins joins)
        {
            points3 = points;
            gameObject = new GameObject(name);
        }

        public static void SetCamera3D(Camera camera)
        {
            camera3D = camera;
        }

        public static void Destroy(ref VectorLine line)
        {
            if (line != null) Object.Destroy(line.gameObject);
            line = null;
        }

        /// <summary>
        /// Fills every point of the line along a Catmull-Rom spline through splinePoints (ends
        /// held), spread evenly over the spline's parameter: points3.Length - 1 segments.
        /// </summary>
        public void MakeSpline(Vector3[] splinePoints)
        {
            int n = splinePoints.Length, segments = points3.Length - 1;
            for (int i = 0; i <= segments; ++i)
            {
                float t = segments > 0 ? (float)i / segments * (n - 1) : 0f;
                int k = Mathf.Min((int)t, n - 2);
                float u = t - k;
                Vector3 p0 = splinePoints[Mathf.Max(k - 1, 0)], p1 = splinePoints[k];
                Vector3 p2 = splinePoints[k + 1], p3 = splinePoints[Mathf.Min(k + 2, n - 1)];
                points3[i] = 0.5f * (2f * p1 + (p2 - p0) * u + (2f * p0 - 5f * p1 + 4f * p2 - p3) * (u * u)
                    + (3f * p1 - p0 - 3f * p2 + p3) * (u * u * u));
            }
        }

        public void Draw3D()
        {
        }
    }
}
