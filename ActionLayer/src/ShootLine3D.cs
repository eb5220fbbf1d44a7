/*
 * Builds a 3D line effect between a start point and an end point, either through the Vectrosity
 * library or by writing a flat ribbon mesh directly. CreateLine fits a raised spline through three
 * points and draws it once through a temporary overhead camera. CreateLineMesh samples a curve,
 * either a cubic Bezier over four points or an EaseType arc from the first and last point. It
 * rewrites the mesh of the given object and of its optional "EndCap" and "FrontCap" children. On
 * Start the component feeds its A, B and C transforms into CreateLineMesh in arc mode with a
 * two-color gradient.
 */
using Vectrosity;
using System.Collections.Generic;
using UnityEngine;
using System;

public class ShootLine3D : MonoBehaviour {
    /// <summary>
    /// 子弹碎片
    /// </summary>
    public GameObject originLineFrag;

    /// <summary>
    /// 起点
    /// </summary>
    public Transform A;

    /// <summary>
    /// B控制点
    /// </summary>
    public Transform B;

    /// <summary>
    /// C终点
    /// </summary>
    public Transform C;

    public int segments = 250;

    void Start() {
        // B is repeated so the four points fit the cubic Bezier form with both control points at
        // B; in arc mode only the first and last points are read.
        Vector3[] p = new Vector3[] { A.position, B.position, B.position, C.position };
        float[] times = new float[] { 0, 1 };
        Color[] cols = new Color[2];
        // The gradient runs from a fully transparent color at the start to an opaque one at the
        // end.
        cols[0] = new Color(81 / 255f, 203 / 255f, 202 / 255f, 0);
        cols[1] = new Color(246 / 255f, 1f, 0, 1f);

        // Arc mode with 30 samples; the mesh of originLineFrag is replaced in place.
        CreateLineMesh(originLineFrag.transform, p, 30, cols, true);
    }

    static public VectorLine CreateLine(Vector3 positionA, Vector3 positionB, int segments, Material lineMaterial, float lineWidth) {
        List<Vector3> pts = new List<Vector3>();

        // The control point sits at the horizontal midpoint, but its height is set, not added: one
        // third of the A-B distance. For example, A=(0,0,0) and B=(6,0,0) give (3,2,0) before the
        // lift below.
        Vector3 contorl = Vector3.Lerp(positionA, positionB, 0.5f);
        contorl.y = Vector3.Distance(positionA, positionB) / 3;

        // All three points are raised by 0.1 units, so the example becomes (0,0.1,0), (3,2.1,0)
        // and (6,0.1,0).
        positionA += Vector3.up * 0.1f;
        contorl += Vector3.up * 0.1f;
        positionB += Vector3.up * 0.1f;

        pts.Add(positionA);
        pts.Add(contorl);
        pts.Add(positionB);

        // A temporary camera points straight down (90 degrees about x) and sits above the
        // midpoint, at the same distance the main camera is from that midpoint. It then becomes
        // Vectrosity's 3D camera for the draw.
        GameObject go = new GameObject("Camera");
        Camera c = go.AddComponent<Camera>();
        go.transform.eulerAngles = new Vector3(90, 0, 0);
        float dis = Vector3.Distance(Vector3.Lerp(positionA, positionB, 0.5f), Camera.main.transform.position);
        go.transform.position = Vector3.Lerp(positionA, positionB, 0.5f) + Vector3.up * dis;
        VectorLine.SetCamera3D(c);

        // The line gets segments + 1 points, which MakeSpline fills by sampling the spline through
        // the three points.
        VectorLine line = new VectorLine("ShootLine", new Vector3[segments + 1], lineMaterial, lineWidth,
            LineType.Continuous, Joins.Weld);

        line.textureScale = 1f;
        line.MakeSpline(pts.ToArray());
        line.Draw3D();

        // The temporary camera lives only for this single Draw3D call.
        UnityEngine.Object.Destroy(c.gameObject);

        return line;
    }

    static public void DestoryLine(VectorLine line) {
        VectorLine.Destroy(ref line);
    }

    static public void CreateLineMesh(Transform lineObj, Vector3[] points, int resolution, Color[] colorSegments, bool isArcPass) {
        // At least two samples are needed, since each sample's position along the curve divides by
        // resolution - 1.
        if(resolution <= 1) {
            resolution = 2;
        }
        bool haveFrontCap = false;
        bool haveEndCap = false;
        // Caps are children found by name and take part only while active.
        Transform childFrontCap = lineObj.Find("FrontCap");
        if(childFrontCap != null && childFrontCap.gameObject.activeSelf) {
            haveFrontCap = true;
        }
        Transform childEndCap = lineObj.Find("EndCap");
        float endCapLenth = 0f;
        Mesh endCapMesh=null;
        if(childEndCap != null && childEndCap.gameObject.activeSelf) {
            haveEndCap = true;
            endCapMesh = childEndCap.GetComponent<MeshFilter>().mesh;
            // The end cap length is the distance between its mesh vertices 0 and 3, scaled by its
            // x scale, read before that mesh is overwritten below.
            endCapLenth = Vector3.Distance(endCapMesh.vertices[0], endCapMesh.vertices[3]) * childEndCap.localScale.x;
        }

        Material mat = lineObj.GetComponent<MeshRenderer>().material;
        MeshFilter filter = lineObj.GetComponent<MeshFilter>();
        Mesh mesh = filter.mesh;
        // Height and width both come from the distance between vertices 0 and 3 of the current
        // mesh, scaled by y and by x. A distance of 1 with scale (2, 0.5) gives width 2 and height
        // 0.5. Both must be read before Clear empties the mesh.
        float height = Vector3.Distance(mesh.vertices[0], mesh.vertices[3]) * lineObj.localScale.y;
        float width = Vector3.Distance(mesh.vertices[0], mesh.vertices[3]) * lineObj.localScale.x;
        mesh.Clear();

        List<Vector3> newVertices = new List<Vector3>();
        List<int> newTriangles = new List<int>();
        List<Vector2> newUV = new List<Vector2>();
        List<Color> newColors = new List<Color>();
        List<Vector3> newPos = new List<Vector3>();

        float distance = 0f;
        Vector3 prePos = Vector3.zero;
        bool hasEndCap = false;
        int endCapIndex = 0;
        float lastDisRate = 0;

        float inX = Vector3.Distance(points[0], points[3]);
        // Arc timing depends only on the straight distance between the first and last point. For
        // example, 40 units gives a duration of 2, which also feeds the vertical start speed from
        // EaseType.
        float durX = inX / 20;
        float vY = EaseType.CalculateVariablyRetardedVerticalUpwardProjectileInitialSpeed(points[0].y, points[3].y, durX);
        for(int i = 0; i < resolution; i++) {
            // value runs from 0 to 1 inclusive, so the first and last samples land on the curve's
            // ends.
            float value = i / (float)(resolution - 1);

            Vector3 pos = Vector3.zero;
            if(isArcPass) {
                pos = CalculateEaseTypePoint(value, durX, vY, points[0], points[3]);
            } else {
                pos = CalculateBezierPoint(value, points[0], points[1], points[2], points[3]);
            }

            if(i > 0) {
                distance += Vector3.Distance(prePos, pos);
                // The end cap stops at the first sample whose accumulated path length exceeds the
                // cap length; if none does, endCapIndex stays 0.
                if(haveEndCap && !hasEndCap && distance > endCapLenth) {
                    hasEndCap = true;
                    endCapIndex = i;
                    // lastDisRate makes U reach distance / endCapLenth at that sample. A cap
                    // length of 1 and a distance of 1.2 at i = 3 give 0.4 per sample and U = 1.2
                    // there.
                    lastDisRate = distance / endCapLenth / i;
                }
            }

            newPos.Add(pos);
            prePos = pos;
            
        }
        // U repeats once per width of path length. A length of 10, width 2 and 30 samples give 5
        // repeats and 5/29 per sample.
        float disTotal = distance / width;
        float uvLenth = disTotal / (resolution - 1);

        if(mat.shader.name== "Custom/Particles/Animation") {
            // For this shader the loop time is the path length minus one width, divided by _Speed,
            // with a floor of 0.5. A length of 10, width 2 and speed 4 give 2.
            mat.SetFloat("_LoopTime", Mathf.Max((distance - width) / mat.GetFloat("_Speed"), 0.5f));
        }

        // One normal serves the whole strip: horizontal and perpendicular to the chord from the
        // first to the last sample. If the chord is vertical or zero, the normal is zero and both
        // rows of vertices coincide.
        Vector3 normal = Vector3.Cross(newPos[resolution-1] - newPos[0], Vector3.up).normalized;
        if(haveEndCap) {
            for(int i = 0; i <= endCapIndex; i++) {
                Vector3 item = newPos[i];
                // Each sample adds a pair of vertices half the height either side of the curve,
                // made relative to lineObj's position only. That is why the rotation and scale of
                // lineObj and of the caps are reset to identity and one afterwards.
                newVertices.Add(item + normal * height / 2 - lineObj.position);
                newVertices.Add(item - normal * height / 2 - lineObj.position);
                Color c = colorSegments[0];
                newColors.Add(c);
                newColors.Add(c);
                // End cap samples all take the first color.
                newUV.Add(new Vector2(i * lastDisRate, 0));
                newUV.Add(new Vector2(i * lastDisRate, 1));
                // Once two pairs exist, the last four vertices form a quad of two triangles,
                // (start, start+2, start+1) and (start+1, start+2, start+3).
                if(newVertices.Count >= 4) {
                    int start = newVertices.Count - 4;
                    newTriangles.Add(start);
                    newTriangles.Add(start + 2);
                    newTriangles.Add(start + 1);
                    newTriangles.Add(start + 1);
                    newTriangles.Add(start + 2);
                    newTriangles.Add(start + 3);
                }
            }

            endCapMesh.Clear();
            endCapMesh.vertices = newVertices.ToArray();
            endCapMesh.triangles = newTriangles.ToArray();
            endCapMesh.RecalculateNormals();
            endCapMesh.colors = newColors.ToArray();
            endCapMesh.uv = newUV.ToArray();
            
            childEndCap.localPosition = Vector3.zero;
            childEndCap.localScale = Vector3.one;
            childEndCap.localRotation = Quaternion.identity;
        }

        newVertices.Clear();
        newTriangles.Clear();
        newColors.Clear();
        newUV.Clear();
        
        // The main strip starts at endCapIndex and shares that row of vertices with the end cap;
        // without an end cap it spans all samples.
        for(int i = endCapIndex; i < newPos.Count; i++) {
            Vector3 item = newPos[i];
            newVertices.Add(item + normal * height / 2 - lineObj.position);
            newVertices.Add(item - normal * height / 2 - lineObj.position);
            Color c1 = Color.white;
            Color c2 = Color.white;

            // rep is the sample's share of the whole path. The loop finds the color pair around it
            // and remaps rep to 0..1 within that pair. With three colors and rep 0.75, k = 2
            // matches, giving colors 1 and 2 and rep (0.75 - 0.5) / 0.5 = 0.5. With one color the
            // loop doesn't run and the strip stays white.
            float rep = i / (float)(newPos.Count - 1);
            float rateStep = 1f / (colorSegments.Length - 1);
            for(int k = 1; k < colorSegments.Length; k++) {
                float sRep = k / (float)(colorSegments.Length - 1);
                if(rep <= sRep) {
                    c1 = colorSegments[k - 1];
                    c2 = colorSegments[k];
                    rep = (rep - (sRep - rateStep)) / rateStep;
                    break;
                }
            }
           
            Color c = Color.Lerp(c1, c2, rep);

            newColors.Add(c);
            newColors.Add(c);
            // U uses the absolute sample index i, not the index within this strip.
            newUV.Add(new Vector2(i * uvLenth, 0));
            newUV.Add(new Vector2(i * uvLenth, 1));
            if(newVertices.Count >= 4) {
                // At the last sample the final quad goes to the front cap instead of the strip.
                if(haveFrontCap && i == newPos.Count - 1) {
                    Mesh frontCapMesh = childFrontCap.GetComponent<MeshFilter>().mesh;
                    frontCapMesh.Clear();
                    List<Vector3> cVertices = new List<Vector3>();
                    List<int> cTriangles = new List<int>();
                    List<Vector2> cUv = new List<Vector2>();
                    List<Color> cColors = new List<Color>();

                    int count = newVertices.Count;
                    Vector3 v1 = newVertices[count - 4];
                    Vector3 v2 = newVertices[count - 3];
                    Vector3 v3 = newVertices[count - 2];
                    Vector3 v4 = newVertices[count - 1];

                    // The front cap keeps the last-but-one vertex pair and reaches one width from
                    // it toward the last pair. It has a full 0..1 UV and the last color.
                    Vector3 last1 = v1 + (v3 - v1).normalized * width;
                    Vector3 last2 = v2 + (v4 - v2).normalized * width;
                    cVertices.Add(v1);
                    cVertices.Add(v2);
                    cVertices.Add(last1);
                    cVertices.Add(last2);

                    cUv.Add(new Vector2(0, 0));
                    cUv.Add(new Vector2(0, 1));
                    cUv.Add(new Vector2(1, 0));
                    cUv.Add(new Vector2(1, 1));

                    Color endC = colorSegments[colorSegments.Length - 1];
                    cColors.Add(endC);
                    cColors.Add(endC);
                    cColors.Add(endC);
                    cColors.Add(endC);

                    cTriangles.Add(0);
                    cTriangles.Add(2);
                    cTriangles.Add(1);
                    cTriangles.Add(1);
                    cTriangles.Add(2);
                    cTriangles.Add(3);

                    frontCapMesh.vertices = cVertices.ToArray();
                    frontCapMesh.triangles = cTriangles.ToArray();
                    frontCapMesh.RecalculateNormals();
                    frontCapMesh.colors = cColors.ToArray();
                    frontCapMesh.uv = cUv.ToArray();

                    childFrontCap.localPosition = Vector3.zero;
                    childFrontCap.localScale = Vector3.one;
                    childFrontCap.localRotation = Quaternion.identity;

                } else {
                    // Every other segment adds its quad to the strip.
                    int start = newVertices.Count - 4;
                    newTriangles.Add(start);
                    newTriangles.Add(start + 2);
                    newTriangles.Add(start + 1);
                    newTriangles.Add(start + 1);
                    newTriangles.Add(start + 2);
                    newTriangles.Add(start + 3);
                }
            }
        }

        // Vertices go in before triangles so the indices refer to existing vertices; colors and uv
        // need the same count as the vertices.
        mesh.vertices = newVertices.ToArray();
        mesh.triangles = newTriangles.ToArray();
        mesh.RecalculateNormals();
        mesh.colors = newColors.ToArray();
        mesh.uv = newUV.ToArray();

        // Scale and rotation are reset because the vertices already hold unrotated, unscaled
        // offsets; the position is kept because the vertices are relative to it.
        lineObj.localScale = Vector3.one;
        lineObj.localRotation = Quaternion.identity;
    }

    /// <summary>
    /// Cubic Bezier in Bernstein form; at t = 0.5 the weights are 1/8, 3/8, 3/8 and 1/8.
    /// </summary>
    static private Vector3 CalculateBezierPoint(float t, Vector3 p0, Vector3 p1, Vector3 p2, Vector3 p3) {
        float u = 1 - t;
        float tt = t * t;
        float uu = u * u;
        float uuu = uu * u;
        float ttt = tt * t;

        Vector3 position = uuu * p0;
        position += 3 * uu * t * p1;
        position += 3 * u * tt * p2;
        position += ttt * p3;

        return position;
    }

    /// <summary>
    /// x and z each ease from origin to destination through EaseType.easeWindDragMove with a fixed
    /// -0.8 argument. y follows EaseType's projectile curve from origin.y with the given start
    /// speed and EaseType.Gravity, so destination.y enters only through that speed.
    /// </summary>
    static private Vector3 CalculateEaseTypePoint(float percent,float duration,float verticalInitialSpeed, Vector3 origin, Vector3 destination) {
        Vector3 newPos = Vector3.zero;
        newPos.x = EaseType.easeWindDragMove(origin.x, destination.x, percent, duration, -0.8f);
        newPos.z = EaseType.easeWindDragMove(origin.z, destination.z, percent, duration, -0.8f);
        newPos.y = EaseType.easeVariablyRetardedVerticalUpwardProjectile(origin.y, verticalInitialSpeed,percent, duration, EaseType.Gravity);

        return newPos;
    }
}
