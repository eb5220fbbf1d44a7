/*
 * Exercises touch-driven shooting: each test builds a FingerTest or TrainFingerTest through the
 * statically imported TouchScene helpers, plays swipes on screen and reads back what the code
 * reported into the global Lua table Heard. FingerTest tests share the GameHub singleton, whose
 * shootAction Activate sets before activation. The trigger test runs a simulated engine loop so
 * that physics contacts reach a Lua behaviour loaded from a temporary module. The remaining
 * theories pin the geometry helpers, the path accumulator and the goal-end clamping that the swipe
 * checks rely on.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ActionLayer;
using Capstones.LuaWrap;
using UnityEngine;
using Xunit;
using static TouchScene;

// FingerTest, TrainFingerTest, TriggerEventTest / BreakableObject, and the rules they rest on.
public class TouchShootTests : IDisposable
{
    // TouchScene hooks the engine's log; a test leaves it unhooked.
    public void Dispose()
    {
        // xUnit builds a fresh instance per test and disposes it afterwards, so clearing the hook
        // here stops one test's log capture from reaching the next.
        Debug.LogHook = null;
    }

    /// <summary>
    /// Aim point 1.2 m high on the goal plane at z 20, used as the swipe end by several tests.
    /// </summary>
    static readonly Vector3 GoalMid = new Vector3(0, 1.2f, 20);

    // A swipe to GoalMid bowing left bends by at most half the ball's 16 m to the goal plane, in degrees.
    static readonly Vector3 BentTo8Degrees = new Vector3(-8 * (float)Math.Tan(8 * Math.PI / 180), 0, 12);

    /// <summary>
    /// Compares by the length of the difference rather than per component; the message shows both
    /// vectors on failure.
    /// </summary>
    static void Near(Vector3 expected, Vector3 actual, float eps = 0.02f)
    {
        Assert.True((expected - actual).magnitude < eps, expected + " != " + actual);
    }

    static ShootPath LuaPath(string eventName)
    {
        // Heard.<event>[1] is the first argument the Lua side recorded for that event.
        return (ShootPath)Lua("Heard." + eventName + "[1]");
    }

    // The shot the match asks for: the ball ends at (1, 0.11, 6), aimed at x 2 on the goal line.
    static FingerTest Activate()
    {
        var f = Build<FingerTest>();
        var action = new ActionLayer.Action
        {
            athleteAction = new AthleteAction { shootAction = new ShootAction { targetPosition = new Vector3(2, 0, 20) } },
            ballPositions = new List<Vector3> { Vector3.zero, new Vector3(1, 0.11f, 6) },
        };
        // The singleton carries the same action passed to activation; the timeout shot reads its
        // target and last ball position.
        GameHub.GetInstance().shootAction = action;
        f.OnTouchShootActivated(Goal, action);
        return f;
    }

    [Fact]
    public void FingerTest_SwipeFromBallToGoalPlaneSubmitsShootPath()
    {
        var f = Build<FingerTest>();
        var fx = new[] { new GameObject("Shoot"), new GameObject("Area"), new GameObject("Select") };
        // With the ball inactive the first call must add nothing; the second adds all three
        // effects hidden.
        Ball.gameObject.SetActive(false);
        f.AddBallEffect(fx[0], fx[1], fx[2]); // no ball yet: nothing to add
        Ball.gameObject.SetActive(true);
        f.AddBallEffect(fx[0], fx[1], fx[2]);
        Assert.All(fx, e => Assert.False(e.activeSelf));
        // Activating with no action still shows the area effect at the ball and hands a callback
        // to Lua.
        f.OnTouchShootActivated(Goal, null);
        Assert.True(fx[1].activeSelf);
        Near(Ball.position, fx[1].transform.position);
        Assert.NotNull(Lua("Heard.OnTouchShootActivated[1]"));

        // Bowing right, 0.625 s long (speed 35), ending over the top left corner (kept inside the goal).
        var swipe = Curve(BallOnScreen, OnScreen(new Vector3(-3.78f, 2.42f, 20)), 40);
        // The finger stays down, so the switch from area to select effect can be checked before
        // the release below.
        Swipe(swipe, false);
        Assert.True(fx[2].activeSelf);
        Assert.False(fx[1].activeSelf);
        FingerGestures.FingerUp(0, swipe.Last());

        var p = LuaPath("OnTouchShootComplete");
        Near(Ball.position, p.startPosition);
        // The swipe ended at (-3.78, 2.42); clamping moves it to (-3.7, 2.34), as in the
        // AdjustGoalEndPosition theory.
        Near(new Vector3(-3.7f, 2.34f, 20), p.endPosition);
        // lineX is the straight chord from the ball at z 4 to x -3.7 at z 20; a right bow puts the
        // control point at greater x, and on the ground.
        float z = p.controlPoint.z, lineX = -3.7f * (z - 4) / 16;
        Assert.True(p.controlPoint.x > lineX && p.controlPoint.y == 0);
        // Flight time is horizontal distance over speed: sqrt(3.7² + 16²) ≈ 16.42 m / 35 ≈ 0.469
        // s.
        Assert.Equal(new Vector2(-3.7f, 16).magnitude / 35, p.flyDuration, 3);
        Assert.NotNull(Lua("Heard.OnTouchShootDeactivated"));
        Assert.False(f.touchable || fx[2].activeSelf);

        // The UI's timeout after the shot shoots nothing more.
        GlobalLua.DoString("Heard.OnTouchShootActivated[1]()");
        // Once a shot is complete, calling the activation callback must not raise a timeout shot.
        Assert.Null(Lua("Heard.OnTouchShootTimeout"));

        f.PlayShootBallEffect();
        Assert.True(fx[0].activeSelf);
        Near(Ball.position, fx[0].transform.position);
        f.InitBallEffect();
        Assert.All(fx, e => Assert.False(e.activeSelf));

        // While the player steers the camera, a finger move rotates it.
        GlobalLua.DoString("clr.GameHub.GetInstance().gameEvent.inManualOperateTouch = true");
        FingerGestures.FingerDown(1, new Vector2(100, 100));
        FingerGestures.FingerMove(1, new Vector2(130, 90));
        // The reported rotation is the finger's movement: (130, 90) - (100, 100) = (30, -10).
        Assert.Equal(new Vector2(30, -10), (Vector2)Lua("Heard.OnCameraFingerRotate[1]"));
    }

    [Fact]
    public void TrainFingerTest_SwipeRaisesTrainStartShoot()
    {
        var t = Build<TrainFingerTest>();
        Ball.gameObject.SetActive(false);
        t.AddBallEffect(null, null, null); // no ball yet: nothing to add
        Ball.gameObject.SetActive(true);
        t.OnTrainTouchShootActivated(Goal);
        Swipe(Curve(BallOnScreen, OnScreen(GoalMid), -40));

        // Six values are raised with the event; n counts them.
        Assert.Equal(6.0, Lua("Heard.train_start_shoot.n"));
        Near(Ball.position, (Vector3)Lua("Heard.train_start_shoot[1]"));
        Near(GoalMid, (Vector3)Lua("Heard.train_start_shoot[2]"));
        Near(BentTo8Degrees, (Vector3)Lua("Heard.train_start_shoot[3]"));
        // 16 m from ball to goal plane at speed 35 gives ≈ 0.457 s.
        Assert.Equal(16 / 35.0, (double)Lua("Heard.train_start_shoot[4]"), 3);
        Near(new Vector3(0, 0, 4), (Vector3)Lua("Heard.train_start_shoot[5]"));
        Near(new Vector3(0, 0, 20), (Vector3)Lua("Heard.train_start_shoot[6]"));
        Assert.False(t.touchable);
    }

    [Fact]
    public void BallEnteringTriggersCallsLua()
    {
        EngineLoop.Reset();
        var dir = Path.Combine(Path.GetTempPath(), "board_lua");
        Directory.CreateDirectory(dir);
        File.WriteAllText(Path.Combine(dir, "board.lua"), @"return {
            OnTriggerEnter = function(self, go, other) Heard.trig = { go, other } end,
            OnBallHitBoard = function(self) Heard.hit = true end }");
        // Heard is reset and the temp directory put first on package.path, with slashes for Lua's
        // pattern, so the behaviour's "board" module loads from the file above.
        GlobalLua.DoString("Heard = {} package.path = '" + dir.Replace('\\', '/') + "/?.lua;' .. package.path");

        var lua = new GameObject("Lua");
        // The object stays inactive until InitLuaPath is set, since Unity runs Awake when it
        // becomes active.
        lua.SetActive(false);
        lua.AddComponent<CapsUnityLuaBehav>().InitLuaPath = "board";
        lua.SetActive(true);

        var ball = new GameObject("Ball", typeof(SphereCollider), typeof(Rigidbody)) { tag = "Ball" };
        // At 10 m/s along z, twenty 0.02 s steps move the ball 4 m: past the trigger at z 2 but
        // short of the board at z 6; the next twenty reach z 8.
        ball.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 10);
        var trigger = new GameObject("Trigger", typeof(BoxCollider));
        trigger.GetComponent<BoxCollider>().isTrigger = true;
        trigger.transform.position = new Vector3(0, 0, 2);
        trigger.AddComponent<TriggerEventTest>().trigObject = lua;

        var frags = new GameObject("Fragments");
        var piece = new GameObject("piece", typeof(BoxCollider), typeof(Rigidbody));
        piece.transform.SetParent(new GameObject("fragments").transform);
        piece.transform.parent.SetParent(frags.transform);
        // Fragments sit two levels deep and far off at z 100, away from the ball's flight.
        frags.transform.position = new Vector3(0, 0, 100);
        var board = new GameObject("Board", typeof(BoxCollider));
        board.GetComponent<BoxCollider>().isTrigger = true;
        board.transform.position = new Vector3(0, 0, 6);
        new GameObject("object").transform.SetParent(board.transform);
        var breakable = board.AddComponent<BreakableObject>();
        breakable.fragments = frags.transform;
        breakable.luaComp = lua.GetComponent<CapsUnityLuaBehav>();

        EngineLoop.Run(20, 0.02f);
        Assert.Same(trigger, Lua("Heard.trig[1]"));
        Assert.Same(ball, Lua("Heard.trig[2]"));
        Assert.Null(Lua("Heard.hit"));

        EngineLoop.Run(20, 0.02f);
        Assert.Equal(true, Lua("Heard.hit"));
        Assert.Null(board.transform.Find("object"));
        // The hit removes the board's child and spawns a fragments clone.
        Assert.NotNull(GameObject.Find("Fragments(Clone)"));
    }

    [Theory]
    [InlineData("not from the ball", null)]
    [InlineData("too short", "Raw path length too short")]
    [InlineData("crossing itself", "Path is self intersect")]
    [InlineData("out of the goal's sector", "Path is not in valid range")]
    [InlineData("not ending on the goal plane", "Path end point not in goal plane")]
    public void FingerTest_RefusesSwipe(string swipe, string reason)
    {
        var f = Activate();
        Vector2 b = BallOnScreen, g = OnScreen(GoalMid);
        // Builds a swipe from offsets relative to the ball and always appends the goal point as
        // its end.
        Func<float[], Vector2[]> from = xy => Enumerable.Range(0, xy.Length / 2)
            .Select(i => b + new Vector2(xy[2 * i], xy[2 * i + 1])).Concat(new[] { g }).ToArray();
        var points = new Dictionary<string, Vector2[]>
        {
            { "not from the ball", Curve(b + new Vector2(120, 0), g, 40) },
            { "too short", Curve(b, b + new Vector2(0, 100), 10) },
            { "crossing itself", from(new float[] { 0, 0, 0, 100, 0, 200, 0, 300, 100, 250, 100, 200, -100, 150 }) },
            { "out of the goal's sector", from(new float[] { 0, 0, 100, 0, 200, 0, 300, 0 }) },
            { "not ending on the goal plane", Curve(b, OnScreen(new Vector3(0, 5, 20)), 40) },
        }[swipe];
        Swipe(points);

        Assert.Null(Lua("Heard.OnTouchShootComplete"));
        Assert.Null(Lua("Heard.OnTouchShootDeactivated"));
        Assert.True(f.touchable);
        // The first case logs no reason, so only the other cases check the log.
        if (reason != null) Assert.Contains(Logs, l => l.StartsWith(reason));
    }

    [Fact]
    public void FingerTest_TimeoutShootsAtTargetThenRemovePathClearsSwipe()
    {
        var f = Activate();
        // Only the first five points are played and the finger stays down, leaving the swipe
        // unfinished.
        Swipe(Curve(BallOnScreen, OnScreen(GoalMid), 40).Take(5).ToArray(), false);

        // The activation callback acts as the UI timeout and shoots at the action's target.
        GlobalLua.DoString("Heard.OnTouchShootActivated[1]()");
        var p = LuaPath("OnTouchShootTimeout");
        Near(new Vector3(1, 0.11f, 6), p.startPosition, 1e-4f);
        Assert.True(p.endPosition.x == 2 && (p.endPosition.y == 0 || p.endPosition.y == 1) && p.endPosition.z == 20);
        // Control point is the ground midpoint of start (1, 6) and end (2, 20) in x and z: (1.5,
        // 0, 13).
        Near(new Vector3(1.5f, 0, 13), p.controlPoint, 1e-4f);
        // sqrt(1² + 14²) ≈ 14.04 m at speed 30 ≈ 0.468 s.
        Assert.Equal(new Vector2(1, 14).magnitude / 30, p.flyDuration, 4);
        Assert.NotNull(Lua("Heard.OnTouchShootDeactivated"));
        Assert.False(f.touchable);

        Assert.NotEqual(0, f.lineRenderer.positionCount);
        f.RemovePath();
        // Five 0.02 s steps (0.1 s) leave the line drawn; after ten more (0.3 s total) it is
        // cleared.
        EngineLoop.Run(5, 0.02f);
        Assert.NotEqual(0, f.lineRenderer.positionCount);
        EngineLoop.Run(10, 0.02f);
        Assert.Equal(0, f.lineRenderer.positionCount);
    }

    // FingerTest_SwipeFromBallToGoalPlaneSubmitsShootPath bows right; a left bow puts the control point left, bent by the cap.
    [Fact]
    public void FingerTest_ControlPointIsOnTheSideTheSwipeBowed()
    {
        Activate();
        Swipe(Curve(BallOnScreen, OnScreen(GoalMid), -40));
        // Half the 16 m is 8, so x = -8·tan 8° ≈ -1.12, at z 12 midway between 4 and 20.
        Near(BentTo8Degrees, LuaPath("OnTouchShootComplete").controlPoint);
    }

    [Theory]
    [InlineData(0, 0, 10, 10, 0, 10, 10, 0, true)]
    [InlineData(0, 0, 10, 0, 5, 0, 5, 5, false)]   // touching
    [InlineData(0, 0, 10, 0, 5, 1, 5, 10, false)]  // lines cross beyond the segment
    public void GeometryUtil_IsIntersectOnlyForProperCrossings(float ax, float ay, float bx, float by, float cx, float cy, float dx, float dy, bool expected)
    {
        // True only when each segment crosses the other's interior; a shared touch point or a
        // crossing of the extended lines gives false.
        Assert.Equal(expected, GeometryUtil.IsIntersect(new Vector2(ax, ay), new Vector2(bx, by), new Vector2(cx, cy), new Vector2(dx, dy)));
    }

    [Theory]
    [InlineData(2, 1, Mathf.PI / 4)]
    [InlineData(2, -1, -Mathf.PI / 4)]
    [InlineData(0, 1, 3 * Mathf.PI / 4)]   // obtuse
    public void GeometryUtil_SignedAngleOfTurnAtB(float cx, float cy, float expected)
    {
        // Turn from A→B to B→C, positive to the left: (0, 1) means heading (-1, 1), a 135° turn.
        Assert.Equal(expected, GeometryUtil.SignedAngle(Vector2.zero, new Vector2(1, 0), new Vector2(cx, cy)), 4);
    }

    [Theory]
    [InlineData(1, 1, Mathf.PI / 4)]
    [InlineData(-1, -1, -3 * Mathf.PI / 4)]
    public void GeometryUtil_SignedAngleBetweenVectors(float x, float y, float expected)
    {
        // Signed angle from the first vector to the second in (-π, π]: (-1, -1) lies 135°
        // clockwise.
        Assert.Equal(expected, GeometryUtil.SignedAngle(new Vector2(1, 0), new Vector2(x, y)), 4);
    }

    [Theory]
    [InlineData(new float[] { 0, 0, 10, 0, 10, 10, 0, 10 }, 180, false)]
    [InlineData(new float[] { 0, 0, 10, 0, 12, 1, 10, 10 }, 90, false)]  // (12,1) is under 5 away: dropped
    [InlineData(new float[] { 0, 0, 10, 0, 10, 10, 5, -5 }, 251.57f, false)]  // crosses the segment next but one: not checked
    [InlineData(new float[] { 0, 0, 10, 0, 10, 10, 5, 10, 5, -5 }, 270, true)]
    public void PathRenderer_SumsTurnsAndFindsSelfCrossing(float[] xy, float degrees, bool crossing)
    {
        EngineLoop.Reset();
        // PathRenderer is reached by reflection through FingerTest's assembly.
        var type = typeof(FingerTest).Assembly.GetType("PathRenderer");
        var path = Activator.CreateInstance(type, new GameObject().AddComponent<LineRenderer>(), null);
        for (int i = 0; i < xy.Length; i += 2)
        {
            type.GetMethod("AddPoint").Invoke(path, new object[] { new Vector3(xy[i], xy[i + 1], 0) });
        }
        // AccumulatedAngle is in radians. Square: two 90° left turns make 180. Third case: 90 then
        // 161.57 makes 251.57. Last case: three 90° turns, with its final leg crossing the first
        // segment.
        Assert.Equal(degrees, (float)type.GetProperty("AccumulatedAngle").GetValue(path) * Mathf.Rad2Deg, 2);
        Assert.Equal(crossing, type.GetProperty("IsSelfIntersect").GetValue(path));
    }

    [Theory]
    [InlineData(3.75f, 2.4f, 3.7f, 2.34f)]
    [InlineData(-3.75f, 0.05f, -3.7f, 0.1f)]
    [InlineData(4, 1, 4, 1)]        // wide: as it is
    [InlineData(0, 2.5f, 0, 2.5f)]  // high: as it is
    public void ActionUtils_AdjustGoalEndPositionKeepsBallInsideGoal(float x, float y, float ex, float ey)
    {
        // Ends just inside a post or the bar move to (±3.7, 0.1..2.34); x 4 and y 2.5 are returned
        // unchanged.
        Near(new Vector3(ex, ey, 20), ActionUtils.AdjustGoalEndPosition(new Vector3(x, y, 20)), 1e-5f);
    }
}
