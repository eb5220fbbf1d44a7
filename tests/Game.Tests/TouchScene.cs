using System.Collections.Generic;
using System.Linq;
using Capstones.Dynamic;
using Capstones.LuaWrap;
using UnityEngine;

// The match scene as the host lays it out: a main camera behind the ball looking at the goal, the ball
// on the "Ball" layer, the goal with its lower corners and GoalPlane, a canvas the size of the screen,
// the hub, and the touch component under test. The Lua match UI records every event it hears in Heard.
static class TouchScene
{
    public static Transform Ball, Goal;
    public static readonly List<string> Logs = new List<string>();

    public static T Build<T>() where T : MonoBehaviour
    {
        EngineLoop.Reset();
        Logs.Clear();
        Debug.LogHook = (level, msg) => Logs.Add(msg);
        LayerMask.SetLayerName(8, "Ball");
        var cam = new GameObject("Main Camera", typeof(Camera)) { tag = "MainCamera" };
        cam.transform.position = new Vector3(0, 2.5f, -1);
        cam.transform.LookAt(new Vector3(0, 0.8f, 20), Vector3.up);
        Ball = new GameObject("Ball", typeof(SphereCollider)) { tag = "Ball", layer = 8 }.transform;
        Ball.position = new Vector3(0, 0.11f, 4);
        Ball.localScale = Vector3.one * 0.22f;
        Goal = new GameObject("Goal").transform;
        Goal.position = new Vector3(0, 0, 20);
        Child("LowerLeftCorner", new Vector3(-3.8f, 0, 0));
        Child("LowerRightCorner", new Vector3(3.8f, 0, 0));
        Child("GoalPlane", new Vector3(0, 1.5f, 0)).AddComponent<BoxCollider>().size = new Vector3(10, 3, 0.02f);
        var canvas = new GameObject("Canvas", typeof(RectTransform));
        ((RectTransform)canvas.transform).sizeDelta = new Vector2(1280, 720);
        new GameObject("GameHub").AddComponent<GameHub>();
        dynamic touch = new GameObject("Touch").AddComponent<T>();
        touch.canvas = canvas.transform;
        touch.lineRenderer = new GameObject("Raw").AddComponent<LineRenderer>();
        touch.refinedLineRenderer = new GameObject("Refined").AddComponent<LineRenderer>();
        touch.debugLineRenderer = new GameObject("Debug").AddComponent<LineRenderer>();
        EngineLoop.Step(0.02f);
        GlobalLua.DoString(@"Heard = {}
            if not HeardHooked then
                HeardHooked = true
                for _, n in ipairs({'OnTouchShootActivated', 'OnTouchShootDeactivated', 'OnTouchShootComplete',
                        'OnTouchShootTimeout', 'OnCameraFingerRotate', 'train_start_shoot'}) do
                    clr.Capstones.LuaExt.LuaEvent.AddHandler(n, function(...) Heard[n] = table.pack(...) end)
                end
            end");
        return (T)touch;
    }

    static GameObject Child(string name, Vector3 local)
    {
        var go = new GameObject(name);
        go.transform.SetParent(Goal, false);
        go.transform.localPosition = local;
        return go;
    }

    // What the Lua side holds, e.g. Lua("Heard.OnTouchShootComplete[1]").
    public static object Lua(string expr)
    {
        return DynamicHelper.UnwrapDynamic(GlobalLua.DoString("return " + expr).FirstOrDefault());
    }

    public static Vector2 OnScreen(Vector3 world)
    {
        return Camera.main.WorldToScreenPoint(world);
    }

    public static Vector2 BallOnScreen { get { return OnScreen(Ball.position); } }

    // A swipe from a to b bowing sideways by bow pixels (positive to the right of a->b), n moves.
    public static Vector2[] Curve(Vector2 a, Vector2 b, float bow, int n = 10)
    {
        Vector2 d = b - a, side = new Vector2(d.y, -d.x) * (bow / d.magnitude);
        return Enumerable.Range(0, n + 1).Select(i =>
        {
            float t = i / (float)n;
            return a + d * t + side * 4 * t * (1 - t);
        }).ToArray();
    }

    // Finger down at the first point, then a frame of dt and a move to each next point; up at the last.
    public static void Swipe(Vector2[] points, bool lift = true, float dt = 0.0625f)
    {
        FingerGestures.FingerDown(0, points[0]);
        for (int i = 1; i < points.Length; i++)
        {
            EngineLoop.Step(dt);
            FingerGestures.FingerMove(0, points[i]);
        }
        if (lift) FingerGestures.FingerUp(0, points[points.Length - 1]);
    }
}
