// Stand-in for the Unity engine (not the real engine): colliders, Rigidbody, raycasts, overlap tests and layers.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        internal bool m_Enabled = true;
        public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
        public bool isTrigger { get; set; }
        public Rigidbody attachedRigidbody { get { return gameObject.GetComponentInParent<Rigidbody>(); } }

        /// <summary>Distance along the (normalized) ray to the first hit, or -1.</summary>
        internal virtual float Intersect(Ray ray) { return -1f; }

        // Oriented box in world space: centre, unit axes, half extents.
        internal void Box(Vector3 center, Vector3 size, out Vector3 c, out Vector3[] u, out float[] e)
        {
            Transform t = transform;
            Quaternion r = t.rotation;
            Vector3 s = t.lossyScale;
            c = t.TransformPoint(center);
            u = new[] { r * Vector3.right, r * Vector3.up, r * Vector3.forward };
            e = new[] { Mathf.Abs(s.x * size.x) / 2f, Mathf.Abs(s.y * size.y) / 2f, Mathf.Abs(s.z * size.z) / 2f };
        }

        internal static bool Overlap(Collider a, Collider b)
        {
            if (a is SphereCollider && !(b is SphereCollider)) { var x = a; a = b; b = x; }
            var bs = b as SphereCollider;
            var ab = a as BoxCollider;
            if (bs == null)
            {
                var bb = b as BoxCollider;
                if (ab == null || bb == null) return false;
                Vector3 ca, cb; Vector3[] ua, ub; float[] ea, eb;
                a.Box(ab.center, ab.size, out ca, out ua, out ea);
                b.Box(bb.center, bb.size, out cb, out ub, out eb);
                var axes = new List<Vector3>(ua.Concat(ub));
                foreach (var i in ua) foreach (var j in ub) axes.Add(Vector3.Cross(i, j));
                Vector3 d = cb - ca;
                foreach (var l in axes)
                {
                    if (l.sqrMagnitude < 1e-8f) continue;
                    float ra = 0f, rb = 0f;
                    for (int k = 0; k < 3; k++) { ra += ea[k] * Mathf.Abs(Vector3.Dot(ua[k], l)); rb += eb[k] * Mathf.Abs(Vector3.Dot(ub[k], l)); }
                    if (Mathf.Abs(Vector3.Dot(d, l)) > ra + rb) return false;
                }
                return true;
            }
            Vector3 sc = bs.WorldCenter;
            float sr = bs.WorldRadius;
            if (a is SphereCollider)
            {
                var sa = (SphereCollider)a;
                return (sa.WorldCenter - sc).magnitude <= sa.WorldRadius + sr;
            }
            if (ab == null) return false;
            Vector3 c; Vector3[] u; float[] e;
            a.Box(ab.center, ab.size, out c, out u, out e);
            Vector3 q = c, dd = sc - c;
            for (int k = 0; k < 3; k++) q += u[k] * Mathf.Clamp(Vector3.Dot(dd, u[k]), -e[k], e[k]);
            return (q - sc).magnitude <= sr;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;

        internal override float Intersect(Ray ray)
        {
            // Slab test in the box's local space; the ray parameter is preserved by the affine map.
            Vector3 o = transform.InverseTransformPoint(ray.origin);
            Vector3 d = transform.InverseTransformPoint(ray.origin + ray.direction) - o;
            float tmin = 0f, tmax = float.MaxValue;
            for (int k = 0; k < 3; k++)
            {
                float lo = center[k] - size[k] / 2f, hi = center[k] + size[k] / 2f;
                if (Mathf.Abs(d[k]) < 1e-9f) { if (o[k] < lo || o[k] > hi) return -1f; continue; }
                float t1 = (lo - o[k]) / d[k], t2 = (hi - o[k]) / d[k];
                if (t1 > t2) { float x = t1; t1 = t2; t2 = x; }
                tmin = Mathf.Max(tmin, t1); tmax = Mathf.Min(tmax, t2);
                if (tmin > tmax) return -1f;
            }
            // tmin starts at 0, so a ray whose origin is inside the box hits it at distance 0.
            // Unity's raycasts do not detect colliders that contain the ray's origin.
            return tmin;
        }
    }

    public class SphereCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;

        internal Vector3 WorldCenter { get { return transform.TransformPoint(center); } }
        internal float WorldRadius
        {
            get { Vector3 s = transform.lossyScale; return radius * Mathf.Max(Mathf.Abs(s.x), Mathf.Max(Mathf.Abs(s.y), Mathf.Abs(s.z))); }
        }
        internal override float Intersect(Ray ray)
        {
            Vector3 m = ray.origin - WorldCenter;
            float b = Vector3.Dot(m, ray.direction), c = m.sqrMagnitude - WorldRadius * WorldRadius;
            if (c > 0f && b > 0f) return -1f;
            float disc = b * b - c;
            if (disc < 0f) return -1f;
            // An origin inside the sphere gives distance 0, so the ray hits the collider it starts
            // in. Unity's raycasts skip such colliders.
            return Mathf.Max(0f, -b - Mathf.Sqrt(disc));
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public Vector3 angularVelocity { get; set; }
        public float drag { get; set; }
        public bool isKinematic { get; set; }

        // The engine's default force mode: applied over one physics step; mass is taken as 1.
        public void AddForce(float x, float y, float z) { if (!isKinematic) velocity += new Vector3(x, y, z) * Time.fixedDeltaTime; }
        /// <summary>
        /// AddForce and AddTorque change velocity at once, and AddTorque ignores inertia. Unity
        /// applies forces and torques during the next physics step, and it scales torque by the
        /// inertia tensor.
        /// </summary>
        public void AddTorque(float x, float y, float z) { if (!isKinematic) angularVelocity += new Vector3(x, y, z) * Time.fixedDeltaTime; }

        /// <summary>Moves non-kinematic bodies by their velocities (no gravity), slowed by drag.</summary>
        internal static void Integrate()
        {
            float dt = Time.deltaTime;
            foreach (var rb in EngineLoop.Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<Rigidbody>()).ToArray())
            {
                if (rb.isKinematic) continue;
                Transform t = rb.transform;
                t.position += rb.velocity * dt;
                float w = rb.angularVelocity.magnitude;
                if (w > 0f) t.rotation = Quaternion.AngleAxis(w * dt * Mathf.Rad2Deg, rb.angularVelocity) * t.rotation;
                float k = 1f / (1f + rb.drag * dt);
                rb.velocity *= k;
            }
        }
    }

    public struct RaycastHit
    {
        public Vector3 point { get; internal set; }
        public float distance { get; internal set; }
        public Collider collider { get; internal set; }
    }

    public static class Physics
    {
        public const int DefaultRaycastLayers = ~(1 << 2);

        static RaycastHit[] Cast(Ray ray, float maxDistance, int layerMask)
        {
            var hits = new List<RaycastHit>();
            foreach (var go in EngineLoop.Objects)
            {
                if (!go.activeInHierarchy || ((1 << go.layer) & layerMask) == 0) continue;
                foreach (var c in go.GetComponents<Collider>())
                {
                    if (!c.enabled) continue;
                    float d = c.Intersect(ray);
                    if (d >= 0f && d <= maxDistance) hits.Add(new RaycastHit { point = ray.GetPoint(d), distance = d, collider = c });
                }
            }
            return hits.OrderBy(h => h.distance).ToArray();
        }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            var hits = Cast(ray, maxDistance, layerMask);
            hitInfo = hits.FirstOrDefault();
            return hits.Length > 0;
        }
        /// <summary>
        /// Hits come back sorted nearest first, whereas Unity gives RaycastAll results in no
        /// guaranteed order.
        /// </summary>
        public static RaycastHit[] RaycastAll(Ray ray) { return Cast(ray, Mathf.Infinity, DefaultRaycastLayers); }
    }

    public struct LayerMask
    {
        static string[] s_Names = new string[32];
        static LayerMask() { ResetNames(); }
        internal static void ResetNames()
        {
            s_Names = new string[32];
            s_Names[0] = "Default"; s_Names[1] = "TransparentFX"; s_Names[2] = "Ignore Raycast"; s_Names[4] = "Water"; s_Names[5] = "UI";
        }
        /// <summary>Host side: names a layer (the engine's project settings).</summary>
        public static void SetLayerName(int layer, string name) { s_Names[layer] = name; }
        public static int NameToLayer(string layerName) { return Array.IndexOf(s_Names, layerName); }
        public static int GetMask(params string[] layerNames)
        {
            int m = 0;
            foreach (var n in layerNames) { int l = NameToLayer(n); if (l >= 0) m |= 1 << l; }
            return m;
        }
    }
}
