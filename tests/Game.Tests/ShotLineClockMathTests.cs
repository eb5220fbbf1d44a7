/*
 * Tests for the shot line strip builder, the match clock and the action helper maths, driven
 * through a simulated engine loop. The shot line tests build a fragment quad, let ShootLine3D
 * rebuild it into a strip, and check vertex, colour, UV and cap layout against traced numbers. The
 * clock tests share one TimeLine singleton and the static DataProvider feed, so each test starts
 * through Hub() and Dispose stops the clock afterwards. Time values advance by frame delta times
 * Time.timeScale, so a 0.1 s step at scale 1.1 adds 0.11 s.
 */
using System;
using ActionLayer;
using Capstones.Dynamic;
using Capstones.LuaExt;
using Capstones.LuaWrap;
using UnityEngine;
using Xunit;

// Shot line, match clock, action maths.
public class ShotLineClockMathTests : IDisposable
{
    // TimeLine and the feed state are process-wide: leave the clock stopped for other tests' hubs.
    public void Dispose()
    {
        // Clearing the feed flag first means no later frame sees a live feed while the clock is
        // being ended.
        DataProvider.isRunning = false;
        TimeLine.GetInstance().TLEnd();
    }

    /// <summary>
    /// The tolerance of 2e-3 absorbs float error from sampling curves; the message shows both
    /// vectors when it fails.
    /// </summary>
    static void Near(Vector3 e, Vector3 a) { Assert.True((e - a).magnitude < 2e-3f, e + " vs " + a); }
    /// <summary>
    /// Colours are compared by their ToString text, so values that agree to its printed precision
    /// count as equal.
    /// </summary>
    static void Near(Color e, Color a) { Assert.Equal(e.ToString(), a.ToString()); }
    /// <summary>
    /// A strip stores two vertices per sample, so pair i is vertices 2i and 2i+1; their midpoint
    /// plus the transform's position gives the sample's world point, ignoring rotation and scale.
    /// </summary>
    static Vector3 Mid(Vector3[] v, int i, Transform t) { return (v[2 * i] + v[2 * i + 1]) / 2 + t.position; }
    static Color Rgb(float r, float g, float b) { return new Color(r, g, b, 1); }

    // A line fragment as the scene holds it: the engine's Quad mesh and a material.
    static Transform Strip(string name, Transform parent, string shader)
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent);
        // The four corners of a unit quad centred on the origin, in the order bottom-left,
        // bottom-right, top-left, top-right.
        go.AddComponent<MeshFilter>().mesh = new Mesh { vertices = new[] { new Vector3(-.5f, -.5f, 0), new Vector3(.5f, -.5f, 0), new Vector3(-.5f, .5f, 0), new Vector3(.5f, .5f, 0) } };
        go.AddComponent<MeshRenderer>().sharedMaterial = new Material(Shader.Find(shader));
        return go.transform;
    }

    static Transform Point(string name, Vector3 pos)
    {
        var t = new GameObject(name).transform;
        t.position = pos;
        return t;
    }

    [Fact]
    public void ShootLine3DStartBuildsTheArcStripFromAToC()
    {
        // Reset clears objects left by earlier tests so that Find and the first Step see only this
        // scene.
        EngineLoop.Reset();
        var sl = new GameObject("ShootLine").AddComponent<ShootLine3D>();
        sl.A = Point("A", new Vector3(1, 0, 0));
        sl.B = Point("B", new Vector3(8, 0, 10));
        sl.C = Point("C", new Vector3(1, 1, 20));
        // The fragment sits under the line object with a local offset and scale; after the build,
        // the expected vertices are measured from its world position and its scale is expected
        // back at one.
        var frag = Strip("LineFrag", sl.transform, "Custom/Particles/Animation");
        frag.localPosition = new Vector3(0, 0, 5);
        frag.localScale = new Vector3(.5f, .2f, 1);
        // _Speed of 4 is the divisor of the expected _LoopTime below.
        frag.GetComponent<MeshRenderer>().sharedMaterial.SetFloat("_Speed", 4);
        Strip("FrontCap", frag, "Unlit").gameObject.SetActive(false);
        Strip("EndCap", frag, "Unlit").gameObject.SetActive(false);
        sl.originLineFrag = frag.gameObject;
        // One frame lets the component's start logic turn the fragment into the arc strip.
        EngineLoop.Step(0.02f);

        var m = frag.GetComponent<MeshFilter>().mesh;
        var v = m.vertices;
        // The strip is expected to have 30 samples, giving 60 vertices, and 29 quads of two
        // triangles, giving 29 * 6 = 174 indices.
        Assert.Equal(60, v.Length);
        Assert.Equal(29 * 6, m.triangles.Length);
        Near(sl.A.position, Mid(v, 0, frag));
        Near(sl.C.position, Mid(v, 29, frag));
        // The strip's width is expected to come from the fragment's y scale: 0.2 times sqrt 2,
        // about 0.283.
        Assert.Equal(Mathf.Sqrt(2) * .2f, (v[0] - v[1]).magnitude, 3);
        // The arc ignores B: it stays over x = 1 and rises above both ends.
        float len = 0, top = 0;
        // Starts at sample 1 so each step can measure the segment back to the previous sample; the
        // summed length feeds the UV and loop time checks.
        for (int i = 1; i < 30; i++)
        {
            Assert.Equal(1f, Mid(v, i, frag).x, 3);
            top = Mathf.Max(top, Mid(v, i, frag).y);
            len += (Mid(v, i, frag) - Mid(v, i - 1, frag)).magnitude;
        }
        Assert.True(top > 1.5f);
        var c = m.colors;
        // The first vertex takes the start colour with zero alpha and the last one the end colour
        // with full alpha.
        Near(new Color(81 / 255f, 203 / 255f, 202 / 255f, 0), c[0]);
        Near(new Color(246 / 255f, 1, 0, 1), c[59]);
        // w is the x scale 0.5 times sqrt 2, about 0.707: the expected length of one texture
        // repeat.
        float w = Mathf.Sqrt(2) * .5f;
        // The last vertex's u is the arc length measured in repeats of w, so the texture is not
        // stretched along the curve.
        Assert.Equal(len / w, m.uv[59].x, 2);
        // The loop time is the length minus one repeat, divided by the _Speed of 4 set above.
        Assert.Equal((len - w) / 4, frag.GetComponent<MeshRenderer>().material.GetFloat("_LoopTime"), 2);
        Near(Vector3.one, frag.localScale);
        // Inactive caps still get a mesh, but only the four vertices of a single quad.
        Assert.Equal(4, frag.Find("FrontCap").GetComponent<MeshFilter>().mesh.vertices.Length);
        Assert.Equal(4, frag.Find("EndCap").GetComponent<MeshFilter>().mesh.vertices.Length);
    }

    [Fact]
    public void CreateLineMakesTheSplineAndDestoryLineRemovesIt()
    {
        EngineLoop.Reset();
        var cam = new GameObject("Main Camera");
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>();
        cam.transform.position = new Vector3(0, 10, -10);

        // Asks for 8 segments from the origin to (9, 0, 0); 9 points come back, one more than the
        // segment count.
        var line = ShootLine3D.CreateLine(Vector3.zero, new Vector3(9, 0, 0), 8, new Material(Shader.Find("Unlit")), 2);
        Assert.Equal(9, line.points3.Length);
        // Every point is expected 0.1 above the path, and the middle one 3 higher still, at y 3.1
        // over x 4.5.
        Near(new Vector3(0, .1f, 0), line.points3[0]);
        Near(new Vector3(4.5f, 3.1f, 0), line.points3[4]);
        Near(new Vector3(9, .1f, 0), line.points3[8]);
        // A camera is already tagged MainCamera, so no object named Camera is expected to be made.
        Assert.Null(GameObject.Find("Camera"));
        Assert.NotNull(GameObject.Find("ShootLine"));
        ShootLine3D.DestoryLine(line);
        Assert.Null(GameObject.Find("ShootLine"));
    }

    [Fact]
    public void CreateLineMeshBezierPathAndColourGradient()
    {
        EngineLoop.Reset();
        var frag = Strip("LineFrag", null, "Unlit");
        Vector3[] p = { Vector3.zero, new Vector3(0, 2, 4), new Vector3(0, 2, 8), new Vector3(0, 0, 12) };
        Color r = Rgb(1, 0, 0), g = Rgb(0, 1, 0), b = Rgb(0, 0, 1);
        // Cubic Bezier through four control points, 5 samples. At t = 0.5 the point is (P0 + 3 P1
        // + 3 P2 + P3) / 8: y = (6 + 6) / 8 = 1.5, z = (12 + 24 + 12) / 8 = 6.
        ShootLine3D.CreateLineMesh(frag, p, 5, new[] { r, g, b }, false);
        var m = frag.GetComponent<MeshFilter>().mesh;
        Near(new Vector3(0, 1.5f, 6), Mid(m.vertices, 2, frag));
        // Three colours over five samples make two spans: samples at t 0, 0.25, 0.5, 0.75, 1 get
        // red, red-green half, green, green-blue half, blue.
        Color[] want = { r, Color.Lerp(r, g, .5f), g, Color.Lerp(g, b, .5f), b };
        for (int i = 0; i < 5; i++) Near(want[i], m.colors[2 * i]);
        // One colour: no span to blend, the strip is white.
        ShootLine3D.CreateLineMesh(frag, p, 5, new[] { r }, false);
        Assert.All(frag.GetComponent<MeshFilter>().mesh.colors, c => Near(Color.white, c));
    }

    [Fact]
    public void CreateLineMeshActiveCapsTakeTheirEnds()
    {
        EngineLoop.Reset();
        var frag = Strip("LineFrag", null, "Unlit");
        var end = Strip("EndCap", frag, "Unlit");
        // The end cap's scale and offset are expected to be consumed by the build: position back
        // at zero and scale at one afterwards.
        end.localScale = new Vector3(1.5f, 1, 1);
        end.localPosition = new Vector3(3, 3, 3);
        var front = Strip("FrontCap", frag, "Unlit");
        // A straight path sampled every unit from z 0 to 10; the end cap is 1.5 * sqrt(2) = 2.12 long.
        Vector3[] p = { Vector3.zero, new Vector3(0, 0, 10 / 3f), new Vector3(0, 0, 20 / 3f), new Vector3(0, 0, 10) };
        Color r = Rgb(1, 0, 0), b = Rgb(0, 0, 1);
        // Evenly spaced control points on a line sample linearly, so 11 samples lie at z 0, 1,
        // ..., 10.
        ShootLine3D.CreateLineMesh(frag, p, 11, new[] { r, b }, false);
        float s2 = Mathf.Sqrt(2);

        var em = end.GetComponent<MeshFilter>().mesh;
        // The 2.12 long end cap is expected to cover samples z 0 to 3: four sample pairs and three
        // quads, so 3 * 6 = 18 indices.
        Assert.Equal(8, em.vertices.Length);
        Assert.Equal(18, em.triangles.Length);
        Near(new Vector3(0, 0, 3), Mid(em.vertices, 3, frag));
        Assert.All(em.colors, c => Near(r, c));
        // u along the end cap is distance over the cap's own width: 3 / 2.12, about 1.41, at the
        // pair for z 3.
        Assert.Equal(3 / (1.5f * s2), em.uv[6].x, 3);
        Near(Vector3.zero, end.localPosition);
        Near(Vector3.one, end.localScale);

        // The body strip is expected to start where the end cap stops, at z 3.
        var m = frag.GetComponent<MeshFilter>().mesh;
        Assert.Equal(16, m.vertices.Length);
        Assert.Equal(6 * 6, m.triangles.Length);
        Near(new Vector3(0, 0, 3), Mid(m.vertices, 0, frag));
        // The body's width is sqrt 2, since its fragment has scale one, so u at z 3 is 3 / 1.414.
        Assert.Equal(3 / s2, m.uv[0].x, 3);
        // z 3 is 30 % of the path's length, so the colour there is 30 % of the way from red to
        // blue.
        Near(Color.Lerp(r, b, .3f), m.colors[0]);

        var fm = front.GetComponent<MeshFilter>().mesh;
        // The front cap is expected to start at z 9 and run one width, sqrt 2, past it, a single
        // quad in the last colour.
        Near(new Vector3(0, 0, 9), Mid(fm.vertices, 0, frag));
        Near(new Vector3(0, 0, 9 + s2), Mid(fm.vertices, 1, frag));
        Assert.All(fm.colors, c => Near(b, c));
        Assert.Equal(new Vector2(1, 0), fm.uv[2]);
        Assert.Equal(6, fm.triangles.Length);
    }

    // The match scene's hub object, running TimeLine each frame; the feed is live and well ahead.
    static TimeLine Hub()
    {
        // Resets the engine and marks the feed live with data up to time 1000, far past any time
        // these tests reach.
        EngineLoop.Reset();
        DataProvider.isRunning = true;
        DataProvider.latestTime = 1000;
        TeamStateManager.GetInstance().inShooting = false;
        // The hub component runs TimeLine each frame.
        new GameObject("GameHub").AddComponent<GameHub>();
        var tl = TimeLine.GetInstance();
        // Reset returns the singleton clock to its initial state, since earlier tests may have
        // left it running, frozen or fast-forwarded.
        tl.Reset();
        tl.IsWaitingResumeFromManualOperateView = false;
        return tl;
    }

    [Fact]
    public void TimeLineRunsSuspendsWhenDataRunsShortAndResumes()
    {
        var tl = Hub();
        // Hub alone is expected to set the time scale to 1.1, the base rate all later speeds are
        // checked against.
        Assert.Equal(1.1f, Time.timeScale, 4);
        tl.TLStart();
        EngineLoop.Run(10, .1f);
        // 10 frames of 0.1 s at scale 1.1 give 1.1 s.
        Assert.Equal(1.1f, tl.TLTime(), 3);
        // Dropping the feed's latest time to 3 lets the clock notice it has run short, which
        // suspends it and sets the time scale to zero.
        DataProvider.latestTime = 3;
        EngineLoop.Step(.1f);
        Assert.True(tl.IsSuspend());
        Assert.Equal(0f, Time.timeScale);
        EngineLoop.Run(5, .1f);
        // The frame that found the shortage still added 0.11 s, giving 1.21; the five suspended
        // frames added nothing.
        Assert.Equal(1.21f, tl.TLTime(), 3);
        DataProvider.latestTime = 7;
        EngineLoop.Step(.1f);
        Assert.True(tl.isRunningByMatchTime());
        // The resuming frame adds no time: 1.21 stays until the next frame adds 0.11, giving 1.32.
        Assert.Equal(1.1f, Time.timeScale, 4);
        EngineLoop.Step(.1f);
        Assert.Equal(1.32f, tl.TLTime(), 3);
    }

    [Fact]
    public void TimeLineFreezesRewindOnTheLastUnfreeze()
    {
        var tl = Hub();
        tl.TLStart();
        EngineLoop.Run(10, .1f);
        // Freezes nest: two freezes need two unfreezes.
        tl.TLFreeze();
        tl.TLFreeze();
        EngineLoop.Run(10, .1f);
        Assert.True(tl.IsPausing());
        Assert.Equal(1.1f, tl.TLMatchTime(), 3);
        // While frozen, match time stays at 1.1 but TLTime keeps counting, to 2.2 after 10 more
        // frames.
        Assert.Equal(2.2f, tl.TLTime(), 3);
        tl.TLUnfreeze();
        Assert.True(tl.IsPausing());
        tl.TLUnfreeze();
        Assert.True(tl.isRunningByMatchTime());
        // The last unfreeze rewinds TLTime back to the match time of 1.1.
        Assert.Equal(1.1f, tl.TLTime(), 3);
        Assert.Equal(.11f, tl.TLDeltaTime(), 3);

        // A timed freeze, lengthened while it runs: 0.5 s more from 0.22 s in.
        tl.TLFreeze(.5f);
        // Frames add 0.11 s each, so the re-freeze after 2 frames is 0.22 s in and the freeze
        // should run until 0.72 s.
        EngineLoop.Run(2, .1f);
        tl.TLFreeze(.5f);
        EngineLoop.Run(4, .1f);
        // After 6 frames, 0.66 s, it is still frozen; after 8, 0.88 s, it has ended.
        Assert.True(tl.IsPausing());
        EngineLoop.Run(2, .1f);
        Assert.True(tl.isRunningByMatchTime());
        Assert.Equal(1.1f, tl.TLTime(), 3);

        // A forced time is where the next unfreeze returns to.
        tl.TLFreeze();
        // Setting a forced time while frozen changes the point the unfreeze returns to, so 1.1 is
        // replaced by 50.
        tl.SetTimeByForce(50);
        EngineLoop.Run(3, .1f);
        tl.TLUnfreeze();
        Assert.Equal(50f, tl.TLTime(), 3);
    }

    [Fact]
    public void TimeLinePlaybackAndManualOperateResume()
    {
        var tl = Hub();
        tl.TLStart();
        EngineLoop.Run(10, .1f);
        // Playback starts half a second back from the current 1.1.
        tl.StartPlayback(.5f);
        // A feed behind the clock would suspend normal running; during playback it is expected not
        // to.
        DataProvider.latestTime = 0;
        EngineLoop.Run(5, .1f);
        Assert.False(tl.IsSuspend());
        Assert.True(tl.isDuring());
        Assert.Equal(1.05f, tl.TLMatchTime(), 3);
        tl.StopPlayback();
        Assert.True(tl.isRunningByMatchTime());
        // Stopping playback returns the clock to 1.1, where it stood when playback began.
        Assert.Equal(1.1f, tl.TLTime(), 3);

        // A Lua handler that counts its calls in the global ended, so the event can be checked
        // from C#.
        var f = (BaseDynamic)GlobalLua.DoString("ended = 0 return function() ended = ended + 1 end")[0];
        LuaEvent.AddHandler("OnManualOperateEnd", f);
        try
        {
            tl.IsWaitingResumeFromManualOperateView = true;
            // While waiting to resume with the feed at time 0, the clock keeps running and the
            // flag stays set.
            EngineLoop.Run(3, .1f);
            Assert.True(tl.isRunningByMatchTime());
            Assert.True(tl.IsWaitingResumeFromManualOperateView);
            // Once the feed is far ahead, one frame is expected to clear the flag and raise
            // OnManualOperateEnd once.
            DataProvider.latestTime = 100;
            EngineLoop.Step(.1f);
            Assert.False(tl.IsWaitingResumeFromManualOperateView);
            Assert.Equal(1, Convert.ToInt32(GlobalLua.DoString("return ended")[0]));
        }
        finally { LuaEvent.RemoveHandler("OnManualOperateEnd", f); }
    }

    [Fact]
    public void TimeLineFastForwardAndResets()
    {
        var tl = Hub();
        tl.TLStart();
        tl.StartFastForward(1.5f);
        Assert.True(tl.IsInFastForward());
        // The first fast forward is expected to set the time scale to exactly 1.5, not 1.5 * 1.1.
        Assert.Equal(1.5f, Time.timeScale, 4);
        // A suspension ends when the feed stops; the speed comes back as it was.
        DataProvider.latestTime = 0;
        EngineLoop.Step(.1f);
        Assert.True(tl.IsSuspend());
        // With the feed no longer marked running, the next frame is expected to leave suspension
        // and keep the fast-forward speed.
        DataProvider.isRunning = false;
        EngineLoop.Step(.1f);
        Assert.True(tl.isRunningByMatchTime());
        Assert.Equal(1.5f, Time.timeScale, 4);
        tl.StartFastForward(2);
        // A second fast forward at 2 gives 2 * 1.1 = 2.2, so one 0.1 s frame adds 0.22 s.
        Assert.Equal(2.2f, Time.timeScale, 4);
        float t0 = tl.TLTime();
        EngineLoop.Step(.1f);
        Assert.Equal(t0 + .22f, tl.TLTime(), 3);
        tl.StopFastForward();
        Assert.False(tl.IsInFastForward());
        Assert.Equal(1.1f, Time.timeScale, 4);
        // Going back to the main UI drops the time scale and the multiplier to 1, below the match
        // rate of 1.1.
        tl.Reset2MainUI();
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(1f, tl.GetTimeScaleMultiple());

        // A demo match restarts at its recording's first key frame, stopped, and never suspends.
        var holder = ScriptableObject.CreateInstance<PlayerActionAndFrameHolder>();
        // A one-entry key frame list whose time of 42 is where Reset should place a demo match.
        holder.matchKeyFrameList = new System.Collections.Generic.List<MatchKeyFrame> { new MatchKeyFrame { Time = 42 } };
        DemoMatchUtil.GetInstance().holder = holder;
        GameHub.GetInstance().isDemoMatch = true;
        DataProvider.isRunning = true;
        tl.Reset();
        EngineLoop.Step(.1f);
        // The demo reset leaves the clock stopped at 42, with the match time scale back at 1.1.
        Assert.False(tl.isDuring());
        Assert.Equal(42f, tl.TLTime());
        Assert.Equal(1.1f, Time.timeScale, 4);
        tl.TLStart();
        EngineLoop.Step(.1f);
        // The feed still reports time 0, yet a demo match is expected not to suspend.
        Assert.False(tl.IsSuspend());
    }

    [Fact]
    public void ActionMaths()
    {
        Assert.Equal("x", ActionUtils.RandomChooseOneFromArray(new[] { "x" }));
        var seen = new System.Collections.Generic.HashSet<string>();
        // Three choices over 200 draws: the chance of one never coming up is about 3 * (2/3)^200,
        // so all three should be seen.
        for (int i = 0; i < 200; i++) seen.Add(ActionUtils.RandomChooseOneFromArray(new[] { "a", "b", "c" }));
        Assert.Equal(3, seen.Count);
        Assert.Equal(90f, ActionUtils.CalculateRotationAngle(Vector3.forward, Vector3.right), 3);
        Assert.Equal(-90f, ActionUtils.CalculateRotationAngle(Vector3.forward, -Vector3.right), 3);
        // Angles are signed and wrap: from yaw 350 to yaw 10 is +20, not -340.
        Assert.Equal(20f, ActionUtils.CalculateRotationAngle(Quaternion.Euler(0, 350, 0), Quaternion.Euler(0, 10, 0)), 2);
        Assert.Equal(-20f, ActionUtils.CalculateRotationAngle(Quaternion.Euler(0, 10, 0), Quaternion.Euler(0, 350, 0)), 2);
        // Only yaw is expected to count: the 30 degree pitch of the first rotation makes no
        // difference to the 40.
        Assert.Equal(40f, ActionUtils.CalculateRotationAngle(Quaternion.Euler(30, 0, 0), Quaternion.Euler(0, 40, 0)), 2);
        Assert.True(ActionUtils.ShouldUseLessFrameToTransition("B_D003"));
        Assert.False(ActionUtils.ShouldUseLessFrameToTransition("B_D004"));
        Assert.False(ActionUtils.ShouldUseLessFrameToTransition(null));
        // Values 5e-7 apart compare equal under CmpF's tolerance.
        Assert.Equal(0, ActionUtils.CmpF(1f, 1.0000005f));
        Assert.Equal(1, ActionUtils.CmpF(2, 1));
        Assert.Equal(-1, ActionUtils.CmpF(1, 2));
        // Rounds to a multiple of the step, with 0.02 going up to 0.1 rather than down to zero.
        Assert.Equal(.1f, ActionUtils.RoundWithMinStep(.02f, .1f), 5);
        Assert.Equal(.3f, ActionUtils.RoundWithMinStep(.26f, .1f), 5);
        // x -3.8 and y 2.44 are inside the goal mouth; y 2.45 is over the bar.
        Assert.True(ActionUtils.IsInGoal(new Vector3(-3.8f, 2.44f, 0)));
        Assert.False(ActionUtils.IsInGoal(new Vector3(0, 2.45f, 0)));
        Assert.True(ActionUtils.IsShootWide(-3.81f));

        var anim = new GameObject("Player").AddComponent<Animator>();
        // Playing at normalized time 2.3 means the third loop; scaled to one loop it is 0.3.
        anim.Play("Run", 0, 2.3f);
        var info = anim.GetAnimatorStateInfoNextPreferred();
        Assert.Equal(Animator.StringToHash("Run"), info.shortNameHash);
        Assert.Equal(.3f, info.CalculateNormalizedTimeInScaleOne(), 4);
        // Conversions between ground vectors: the 2D y maps to world z, and y is dropped going
        // back.
        Near(new Vector3(1, 0, 2), new Vector2(1, 2).ToVector3());
        Assert.Equal(new Vector2(1, 2), new Vector3(1, 5, 2).ToVector2());
        Near(new Vector3(1, 0, 2), new Vector3(1, 5, 2).GetProjectOnGround());
        // EqualTo allows a difference of 0.09 but not 0.11.
        Assert.True(Vector3.zero.EqualTo(new Vector3(.09f, 0, 0)));
        Assert.False(Vector3.zero.EqualTo(new Vector3(.11f, 0, 0)));
        // Vectors format with four decimals, quaternions with two.
        Assert.Equal("(1.0000, 2.5000, -3.0000)", new Vector3(1, 2.5f, -3).ToFormatString());
        Assert.Equal("(1.00, 0.00, 0.00, 0.00)", Quaternion.identity.ToFormatString());
        // Yaw 90 faces +x, so its 2D direction is (1, 0).
        Assert.True((new Vector2(1, 0) - Quaternion.Euler(0, 90, 0).ToVector2()).magnitude < 1e-4f);
        // Every enum value is checked: only these four are expected not to be dead-ball events.
        foreach (MatchEventType e in Enum.GetValues(typeof(MatchEventType)))
            Assert.Equal(e != MatchEventType.Invalid && e != MatchEventType.PrepareToKickOff && e != MatchEventType.NormalPlayOn && e != MatchEventType.GameOver, e.IsDeadBallEvent());

        var si = new ShootInitializer { StartPoint = new Vector3(1, 2, 3), EndPoint = new Vector3(4, 5, 6), ProjectedControlPoint = new Vector3(7, 0, 8), FlyDuration = 2, IsGoal = true, IsShootHigh = true };
        Assert.Equal("Shoot initializer [ start position: (1.0, 2.0, 3.0), end position: (4.0, 5.0, 6.0), control point: (7.0, 0.0, 8.0), fly duration: 2, is goal: True, is saved: False, is bounced: False, is shoot wide: False, is shoot high: True ]", si.ToString());
    }
}
