/*
 * Tests for client startup, the Lua hubs that expose client components, and the loaders and
 * recording holders the match uses. Startup writes a Lua module to a temp folder, puts that folder
 * on package.path, and lets a ClientStartupAsset run it on the first frame. Lua() wraps a body in
 * a vararg function and calls it with C# arguments, so the scripts drive components directly.
 * Error logs are collected per test instance in errors, and the assertions on that list show
 * whether a Lua call failed inside the client code.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ActionLayer;
using Capstones.Dynamic;
using Capstones.LuaLib;
using Capstones.LuaWrap;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StartupAndClientTests : IDisposable
{
    /// <summary>
    /// Static, so all tests in the class share one temp folder; Dispose deletes it and Startup
    /// creates it again.
    /// </summary>
    static readonly string LuaDir = Path.Combine(Path.GetTempPath(), "lua_" + Guid.NewGuid().ToString("N"));
    readonly List<string> errors = new List<string>();

    public StartupAndClientTests()
    {
        // Only Error-level messages are kept; other levels are ignored.
        Debug.LogHook = (level, m) => { if (level == "Error") errors.Add(m); };
    }

    public void Dispose()
    {
        Debug.LogHook = null;
        if (Directory.Exists(LuaDir)) Directory.Delete(LuaDir, true);
    }

    // The host's part: a new scene whose startup object has ClientStartupAsset naming a module written to a temp
    // folder on package.path; the engine starts it on the first frame.
    static void Startup(string script)
    {
        EngineLoop.Reset();
        Directory.CreateDirectory(LuaDir);
        // A fresh module name per call, so require cannot return a module loaded by an earlier
        // test.
        string name = "s" + Guid.NewGuid().ToString("N");
        File.WriteAllText(Path.Combine(LuaDir, name + ".lua"), script);
        // Backslashes become forward slashes so the path can sit inside a single-quoted Lua
        // string.
        string dir = LuaDir.Replace('\\', '/') + "/?.lua";
        // The find call searches for plain text, with no patterns, so the folder is added to
        // package.path once, however many tests call this.
        GlobalLua.DoString("local d = '" + dir + "' if not package.path:find(d, 1, true) then package.path = package.path .. ';' .. d end");
        new GameObject("startup").AddComponent<ClientStartupAsset>().StartupLua = name;
    }

    static object[] Lua(string body, params object[] args)
    {
        // The body receives the arguments as ..., and all its return values come back as an array.
        return ((BaseDynamic)GlobalLua.DoString("return function(...) " + body + " end")[0]).Call(args);
    }

    [Fact]
    public void StartupObjectRegistersClientHubsThenRunsItsScript()
    {
        // Reflective entries only, as before LuaHubClient.Init: none takes AddPointColors with one argument.
        LuaHub.RegHub(typeof(GradientText), new LuaHub.TypeHubPrecompiled_UnityEngine_UI_BaseMeshEffect(typeof(GradientText)));
        var g = new GameObject("g").AddComponent<GradientText>();
        Lua("(...):AddPointColors(0.5)", g);
        // With the reflective entry, the one-argument call fails: no point is added and one error
        // is logged.
        Assert.Empty(g.points);
        Assert.Single(errors);
        errors.Clear();
        Startup("local g = clr.UnityEngine.GameObject('started'):AddComponent(clr.UnityEngine.UI.GradientText)\n g:AddPointColors(0.5)");
        // The script has not run yet: it starts on the first frame, not when the component is
        // added.
        Assert.Null(GameObject.Find("started"));
        EngineLoop.Step(0.02f);
        // Only the precompiled AddPointColors reads a missing colour, as transparent black.
        var p = GameObject.Find("started").GetComponent<GradientText>().points.Single();
        Assert.Equal(0.5f, p.scale);
        Assert.Equal(new Color(0, 0, 0, 0), p.color);
        Assert.Empty(errors);
    }

    static Renderer Part(string name, Transform parent)
    {
        var r = new GameObject(name).AddComponent<MeshRenderer>();
        r.sharedMaterial = new Material(Shader.Find("Standard"));
        if (parent != null) r.transform.SetParent(parent, false);
        return r;
    }

    [Fact]
    public void LuaAfterStartupDrivesClientComponentsThroughTheirHubs()
    {
        Startup("return true");
        EngineLoop.Step(0.02f);
        var pb = new GameObject("pb").AddComponent<PlayerBuilder>();
        var oldBody = Part("body", pb.transform).gameObject;
        pb.body = oldBody;
        pb.eyelash = Part("eyelash", pb.transform).gameObject;
        var body = Part("newBody", null);
        var tex = new Texture2D(2, 2);
        var cam = new GameObject("cam").AddComponent<Camera>();
        var sm = new GameObject("sm").AddComponent<ShadowManager>();
        var line = Part("line", null);
        var mf = line.gameObject.AddComponent<MeshFilter>();
        mf.mesh = new Mesh { vertices = new[] { Vector3.zero, Vector3.right, Vector3.up, new Vector3(1, 1, 0) } };
        var train = new GameObject("train").AddComponent<TrainFingerTest>();
        var goal = new GameObject("goal").transform;
        var ui = new GameObject("ui", typeof(RawImage));
        var vr = ui.AddComponent<UIExt.VerticesRotate>();
        var uv = ui.AddComponent<UVSpriteAnim>();
        var gt = ui.AddComponent<GradientText>();
        // Each line drives one component through its hub; the return values let C# check
        // properties that were set from Lua.
        var r = Lua(@"local pb, body, tex, sm, cam, line, train, goal, vr, uv, gt = ...
            local UE = clr.UnityEngine
            pb:Replace(body.gameObject, tex, nil, nil, tex, UE.Color(0, 1, 0, 1), nil, nil, 0, nil, nil, true, 'Toon')
            pb:ReplaceKitNewIllumin(tex, nil, UE.Vector4(1, 2, 3, 4), nil, nil, UE.Color(1, 0, 0, 1), UE.Color(), UE.Color(), UE.Vector3(1, 1, 0), UE.Vector3(), UE.Vector2(), nil, nil)
            sm.Camera = cam
            sm:Init('low', true)
            sm:SetShadowIntensity(0.25)
            sm.enabled = false
            clr.ShootLine3D.CreateLineMesh(line.transform, { UE.Vector3(0, 0, 0), UE.Vector3(1, 1, 0), UE.Vector3(2, 1, 0), UE.Vector3(3, 0, 0) }, 8, { UE.Color(1, 0, 0, 1), UE.Color(0, 0, 1, 1) }, false)
            train.ball = goal
            train:OnTrainTouchShootActivated(goal)
            vr.progress = 0.25
            uv:SetDefaultValue(3)
            uv:PlayCrossAnimation(1, 5, 0.9)
            gt:AddPointColors(1, UE.Color(1, 0, 0, 1))
            gt:AddPointColors(0, UE.Color(0, 0, 1, 1))
            gt:AddPointColors(0.5, UE.Color())
            gt:ResetPointColors(2)
            uv:Stop()
            return pb.gameObject, sm.Camera, sm.enabled, train.ball, vr.progress", pb, body, tex, sm, cam, line, train, goal, vr, uv, gt);
        Assert.Empty(errors);
        // Lua numbers come back as double, so the progress is expected as 0.25 and not 0.25f.
        Assert.Equal(new object[] { pb.gameObject, cam, false, goal, 0.25 }, r);
        // PlayerBuilder: the new body under it in place of the old one, the kit on the body's and eyelash's materials.
        Assert.True(pb.body == body.gameObject && body.transform.parent == pb.transform && oldBody == null);
        Material bm = body.material, em = pb.eyelash.GetComponent<Renderer>().material;
        Assert.True(bm.shader.name == "Toon" && bm.GetTexture("_DetailTex") == tex && bm.GetFloat("_UseCustomBrightMorph") == 1);
        Assert.True(bm.GetColor("_HeadColor") == new Color(1, 0, 0, 1));
        Assert.Equal(new Vector4(1, 2, 3, 4), bm.GetVector("_BodyPos"));
        // The Vector3 (1, 1, 0) is stored as a Vector4 with w 0.
        Assert.Equal(new Vector4(1, 1, 0, 0), bm.GetVector("_GlowColor"));
        // UE.Color() with no arguments gives transparent black, and nil clears the eyelash
        // texture.
        Assert.True(em.GetColor("_Color") == new Color(0, 0, 0, 0) && em.GetTexture("_MainTex") == null);
        // ShadowManager: the low quality turned its camera off; the intensity is global.
        Assert.False(cam.enabled);
        Assert.Equal(0.25f, Shader.GetGlobalFloat("_ShadowIntensity"));
        // ShootLine3D: a strip of two vertices per sample, blue at its end.
        Mesh m = mf.mesh;
        // 8 samples give 8 pairs of vertices, and the last vertex takes the last colour, blue.
        Assert.Equal(16, m.vertices.Length);
        Assert.Equal(new Color(0, 0, 1, 1), m.colors[15]);
        Assert.True(train.touchable && vr.progress == 0.25f);
        Assert.True(uv.startNumber == 1 && uv.collapseNumber == 5 && uv.needTime == 0.9f && !uv.bStetup);
        // Three points were added at 1, 0 and 0.5; after ResetPointColors(2) only 0 and 0.5 are
        // expected, in that order.
        Assert.Equal(new[] { 0f, 0.5f }, gt.points.Select(p => p.scale));
    }

    [Fact]
    public void ExceptionInAClientCallIsLoggedNotThrown()
    {
        EngineLoop.Reset();
        // Registers the client hubs directly, without a startup object.
        LuaHubClient.Init();
        // No RawImage: SetDefaultValue fails inside UVSpriteAnim.
        var uv = new GameObject("uv").AddComponent<UVSpriteAnim>();
        // The failure is logged, not thrown, so the script goes on and returns 'after'.
        var r = Lua("local uv = ... uv:SetDefaultValue(4) return 'after'", uv);
        Assert.Equal("after", r.Single());
        Assert.Contains("NullReferenceException", errors.Single());
        // The value of 4 was stored before the failure, so the field is already set.
        Assert.Equal(4, uv.startNumber);
    }

    [Fact]
    public void RecordingKeepsEachAthletesActionsAndFramesById()
    {
        var h = ScriptableObject.CreateInstance<PlayerActionAndFrameHolder>();
        h.Init();
        var acts = new ActionLayer.Action[22];
        var frames = new Frame[22];
        // 22 ids, one action and one frame each, to check that every id maps to its own list.
        for (int id = 0; id < 22; id++)
        {
            h.AddAction(id, acts[id] = new ActionLayer.Action());
            h.AddFrame(id, frames[id] = new Frame());
        }
        for (int id = 0; id < 22; id++)
        {
            Assert.Same(acts[id], h.GetActionListById(id).Single());
            Assert.Same(frames[id], h.GetFrameListById(id).Single());
        }
        // Id 0 is the first player's list and id 21 the eleventh opponent's.
        Assert.Same(h.player1ActionList, h.GetActionListById(0));
        Assert.Same(h.opponent11FrameList, h.GetFrameListById(21));
        h.matchKeyFrameList.Add(new MatchKeyFrame { Time = 0, MatchEvent = MatchEventType.PrepareToKickOff });
        // With a single key frame the name is Invalid; with two it is expected to join the first
        // and last as [time]event-[time]event.
        Assert.Equal("Invalid", h.GetName());
        h.matchKeyFrameList.Add(new MatchKeyFrame { Time = 90, MatchEvent = MatchEventType.GameOver });
        Assert.Equal("[0]PrepareToKickOff-[90]GameOver", h.GetName());
    }

    [Fact]
    public void ClipTableLoadsAndAnswersByNameAndHash()
    {
        var loader = RuntimeAnimationClipLoader.GetInstance();
        AnimationClipAttribute a, byHash;
        Assert.True(loader.GetBaseLayerClipAttribute("B_D003", out a));
        Assert.True(loader.GetBaseLayerClipAttribute(ActionHashMap.Hash(RuntimeAnimationClipLoader.BASE_LAYER_IDLE), out byHash));
        Assert.Equal("A01", byHash.name);
        Assert.Equal(2f, byHash.totalTime);
        Assert.False(byHash.isWithBallClip);
        Assert.True(a.isWithBallClip);
        // Frame counts divided by 30: the first and last touch, the transition's start as a share
        // of the clip, and its length.
        Assert.Equal(new[] { 10 / 30f, 14 / 30f, 1 - 4 / 30f, 6 / 30f, 1f },
            new[] { a.firstTouchBallNormalizedTime, a.lastTouchBallNormalizedTime, a.transitionPercent, a.transitionDuration, a.totalTime });
        Assert.Equal(new[] { RuntimeAnimationClipLoader.UPPER_BODY_LAYER_IDLE }, loader.GetUpperBodyLayerClips());
        Assert.Empty(errors);
    }

    [Fact]
    public void ClipMissedByNameIsLoggedAndGivesNothing()
    {
        AnimationClipAttribute a;
        Assert.False(RuntimeAnimationClipLoader.GetInstance().GetBaseLayerClipAttribute("NoSuchClip", out a));
        // On a miss the out value is the default one, so its name is null, and the logged error
        // quotes the name asked for.
        Assert.Null(a.name);
        Assert.Contains(errors, e => e.Contains("'NoSuchClip'"));
    }

    [Fact]
    public void LastTouchStepsBackAFrameWhenTheTransitionEndsTheClip()
    {
        var a = new AnimationClipAttribute { firstTouchBallFrame = 12, lastTouchBallFrame = 50, totalFrame = 60, transitionFrameCount = 10 };
        // The transition starts at 60 - 10 = 50, the last touch frame itself, so the touch steps
        // back one frame to 49/60.
        Assert.Equal(49 / 60f, a.lastTouchBallNormalizedTime);
        a.transitionFrameCount = 5;
        // With 5 transition frames it starts at 55, after the touch, so the touch stays at 50/60.
        Assert.Equal(50 / 60f, a.lastTouchBallNormalizedTime);
        a.firstTouchBallFrame = a.lastTouchBallFrame = 0;
        // Touch frames of 0 give normalized times of 0.
        Assert.Equal(new[] { 0f, 0f }, new[] { a.firstTouchBallNormalizedTime, a.lastTouchBallNormalizedTime });
    }

    [Fact]
    public void BlendTreeConfigLoadsIntoBlendTrees()
    {
        var trees = BaseLayerBlendTreeLoader.GetInstance().GetAllBlendTrees();
        // Two trees are expected in file order, each with three clips at thresholds 0, 0.5 and 1.
        Assert.Equal(new[] { "1 Locomotion Speed", "2 Save SaveHeight" }, trees.Select(t => t.id + " " + t.stateName + " " + t.parameterName));
        Assert.Equal(new[] { "A01 0", "A02 0.5", "A03 1", "B_D012 0", "B_D013 0.5", "B_D014 1" },
            trees.SelectMany(t => t.clips.Select(c => c.clipName + " " + c.threshold)));
    }
}
