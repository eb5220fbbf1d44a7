/*
 * Drives game components through EngineLoop frames and checks what they leave behind: a board that
 * breaks into fragments, a sprite strip that scrolls its UV rect, a ball shadow material,
 * low-memory toggles, real-time particles and a reflection dump. Each test resets EngineLoop
 * before it builds its scene, then advances the clock with Step (one frame of the given seconds)
 * or Run (that many such frames) and asserts between steps. The helpers Board, Strip and Toggle
 * build the scenes that several tests share and return the parts to inspect through out
 * parameters.
 */
using System;
using System.IO;
using System.Reflection;
using System.Reflection.Emit;
using System.Runtime.Loader;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BoardAndEffectsTests
{
    /// <summary>
    /// An empty behaviour whose enabled flag an ActiveInLow component switches in the Toggle tests.
    /// </summary>
    class Probe : MonoBehaviour { }

    static GameObject Child(string name, Transform parent, params Type[] comps)
    {
        var go = new GameObject(name, comps);
        // worldPositionStays is false, so a fresh child keeps its zero local position and lands on
        // its parent's position.
        go.transform.SetParent(parent, false);
        return go;
    }

    // The board scene: a camera, a fragments prefab (root > "fragments" > pieces with bodies), and the board with
    // its collider, body, sound, "object" mesh, "particles" emitter and inactive break smoke.
    static BreakableObject Board(out GameObject smoke)
    {
        // The clock starts again here, so the times in the test comments (t = 0.75 and so on)
        // count from this reset.
        EngineLoop.Reset();
        var cam = new GameObject("Cam", typeof(Camera));
        // Tagged as the main camera and set back on -z, so the board at the origin is in its view
        // for the screen press in the click test.
        cam.tag = "MainCamera";
        cam.transform.position = new Vector3(0, 0, -10);
        var prefab = new GameObject("Frags");
        // The prefab sits far from the board, so the later check that the clone is at the board's
        // position shows that breaking places the clone there.
        prefab.transform.position = new Vector3(50, 0, 0);
        var pieces = Child("fragments", prefab.transform);
        for (int i = 0; i < 3; i++) Child("f" + i, pieces.transform, typeof(BoxCollider), typeof(Rigidbody));
        var board = new GameObject("Board", typeof(BoxCollider), typeof(Rigidbody), typeof(AudioSource));
        board.transform.position = new Vector3(0, 1, 0);
        // This scale is asserted again on the fragments clone, so breaking must copy it over.
        board.transform.localScale = new Vector3(2, 3, 1);
        Child("object", board.transform);
        // The emitter starts out emitting, so the click test can show that breaking turns emit
        // off.
        Child("particles", board.transform, typeof(ParticleEmitter)).GetComponent<ParticleEmitter>().emit = true;
        smoke = Child("smoke", board.transform);
        // The smoke starts inactive, and breaking has to activate it.
        smoke.SetActive(false);
        var b = board.AddComponent<BreakableObject>();
        b.fragments = prefab.transform;
        b.breakParticles = smoke;
        // When the break comes at t = 0.25, these delays mean the fragment colliders are off by
        // 0.75 and the bodies are kinematic by 1.25.
        b.waitForRemoveCollider = 0.5f;
        b.waitForRemoveRigid = 1f;
        // One frame lets the component run once before the test acts, so the clock stands at 0.25.
        EngineLoop.Step(0.25f);
        return b;
    }

    [Fact]
    public void ClickBreaksBoardIntoFragmentsThatSettleAndVanish()
    {
        GameObject smoke;
        var b = Board(out smoke);
        b.mouseClickDestroy = true;
        GameObject board = b.gameObject;
        // The break's results are asserted straight after the press, with no step between.
        EngineLoop.PressAt(new Vector2(640, 400));
        // Breaking instantiates the fragments prefab under the name "Frags(Clone)".
        var frag = GameObject.Find("Frags(Clone)").transform;
        var pieces = frag.Find("fragments").GetComponentsInChildren<Rigidbody>();
        Assert.True(board.transform.Find("object") == null && board.GetComponent<Collider>() == null);
        Assert.False(board.transform.Find("particles").gameObject.activeSelf);
        Assert.False(board.transform.Find("particles").GetComponent<ParticleEmitter>().emit);
        Assert.True(smoke.activeSelf && board.GetComponent<AudioSource>().isPlaying);
        Assert.True(frag.position == board.transform.position && frag.localScale == new Vector3(2, 3, 1));
        Assert.Equal(3, pieces.Length);
        // Every fragment is launched with a non-zero velocity and a drag of 10.
        foreach (var rb in pieces) Assert.True(rb.velocity != Vector3.zero && rb.drag == 10f);
        EngineLoop.Run(2, 0.25f); // t = 0.75: colliders off
        foreach (var rb in pieces) Assert.True(!rb.GetComponent<Collider>().enabled && !rb.isKinematic);
        EngineLoop.Run(2, 0.25f); // t = 1.25: bodies kinematic
        foreach (var rb in pieces) Assert.True(rb.isKinematic);
        // At t = 2.0 both objects still exist. One frame later, 2 s after the break, both the
        // board and the clone are gone; Unity's == reports them as null.
        EngineLoop.Run(3, 0.25f);
        Assert.True(board != null && frag != null);
        EngineLoop.Step(0.25f); // t = 2.25
        Assert.True(board == null && frag == null);
    }

    [Fact]
    public void BreakWithoutDestroyWaitRemovesOnlyBoardAfterOneSecond()
    {
        GameObject smoke;
        var b = Board(out smoke);
        // A wait of zero is tested for both delays. The board still goes about one second after
        // the break, and the colliders are not turned off.
        b.waitForDestroy = 0;
        b.waitForRemoveCollider = 0;
        GameObject board = b.gameObject;
        b.triggerBreak();
        // The break came at t = 0.25, so the board still exists at t = 1.0 and is gone at t =
        // 1.25.
        EngineLoop.Run(3, 0.25f);
        Assert.True(board != null);
        EngineLoop.Step(0.25f);
        var frag = GameObject.Find("Frags(Clone)");
        Assert.True(board == null && frag != null);
        // A second after the break the collider is still enabled, so a zero wait does not mean
        // removal at once.
        Assert.True(frag.transform.Find("fragments/f0").GetComponent<Collider>().enabled);
    }

    static UVSpriteAnim Strip(out RawImage img)
    {
        EngineLoop.Reset();
        var go = new GameObject("Strip", typeof(RectTransform), typeof(RawImage));
        img = go.GetComponent<RawImage>();
        var a = go.AddComponent<UVSpriteAnim>();
        a.offsetY = 0.1f; a.collapseNumber = 15; a.startNumber = 2; a.needTime = 0.5f;
        // With timeScale 0, any scrolling the tests see must come from unscaled real time.
        Time.timeScale = 0;
        EngineLoop.Step(0.25f);
        return a;
    }

    [Fact]
    public void UVSpriteAnimScrollsOnRealTimeWhenPlayed()
    {
        RawImage img;
        var a = Strip(out img);
        // Before Play the strip rests at its start frame: (10 - 2) * 0.1 = 0.8, in the same form
        // as the worked values below.
        Assert.Equal(0.8f, img.uvRect.y, 4);
        a.Play();
        EngineLoop.Step(0.25f);
        // 0.25 s of real time moves y from 0.8 to 0.95, and a further 0.5 s stops it at 1.
        Assert.Equal(0.95f, img.uvRect.y, 4);
        EngineLoop.Step(0.5f);
        Assert.Equal(1f, img.uvRect.y, 4);
    }

    [Fact]
    public void UVSpriteAnimControlsSetWhereTheStripStops()
    {
        RawImage img;
        var a = Strip(out img);
        a.PlayCrossAnimation(3, 15, 0.5f);
        EngineLoop.Step(0.75f);
        Assert.Equal(0.2f, img.uvRect.y, 4); // (10 - (1.5 - 1 + 0.3) * 10) * 0.1
        a.PlayCrossAnimationBySpeed(1, 0.8f, 1.5f, 4);
        EngineLoop.Step(0.25f);
        Assert.Equal(0.3f, img.uvRect.y, 4); // 0.25 * 0.8 + 0.1
        // While stopped, half a second of frames leaves y at 0.3.
        a.Stop();
        EngineLoop.Step(0.5f);
        Assert.Equal(0.3f, img.uvRect.y, 4);
        a.Play();
        EngineLoop.Step(0.25f);
        Assert.Equal(0.9f, img.uvRect.y, 4); // 1 * 0.8 + 0.1, still inside the 1.5 s asked for
        EngineLoop.Step(0.75f);
        Assert.Equal(0.6f, img.uvRect.y, 4); // (10 - 4) * 0.1
        // SetDefaultValue moves the strip at once, with no frame: (10 - 5) * 0.1 = 0.5.
        a.SetDefaultValue(5);
        Assert.Equal(0.5f, img.uvRect.y, 4);
        Assert.False(a.bStetup);
        a.InitComp(7);
        EngineLoop.Step(0.25f);
        // After InitComp(7) and one frame, y stays at 0.5, so InitComp does not move the strip.
        Assert.Equal(0.5f, img.uvRect.y, 4);
    }

    [Fact]
    public void BallShadowGetsLightDirectionAndTint()
    {
        EngineLoop.Reset();
        var light = new GameObject("Sun", typeof(Light));
        // Tagged so the shadow controller can find the light. A 90 degree pitch points it straight
        // down, which gives the (0, -1, 0) direction asserted below.
        light.tag = "DirectionalLight";
        light.transform.rotation = Quaternion.Euler(90, 0, 0);
        var root = new GameObject("Ball");
        var smr = Child("ball", root.transform, typeof(SkinnedMeshRenderer)).GetComponent<SkinnedMeshRenderer>();
        // The ball gets two materials; the shadow parameters are read back from the second one.
        smr.materials = new[] { new Material((Shader)null), new Material((Shader)null) };
        var ctrl = root.AddComponent<BallShadowCtrl>();
        EngineLoop.Step(0.1f);
        var m = smr.materials[1];
        Assert.True((Vector3)m.GetVector("_LightDirection") == new Vector3(0, -1, 0));
        Assert.Equal(new Color(22 / 255f, 32 / 255f, 19 / 255f), m.GetColor("_MainTint"));
        // A new color reaches the material's _MainTint on the next frame.
        ctrl.color = new Color(1, 0, 0);
        EngineLoop.Step(0.1f);
        Assert.Equal(new Color(1, 0, 0), m.GetColor("_MainTint"));
    }

    static void Toggle(int memory, out GameObject go, out Probe mb)
    {
        EngineLoop.Reset();
        // 1024 MB counts as a low-end device here and 4096 MB does not, as the two Toggle tests
        // show.
        SystemInfo.systemMemorySize = memory;
        go = new GameObject("Target");
        mb = new GameObject("Other", typeof(Probe)).GetComponent<Probe>();
        mb.enabled = false;
        var holder = new GameObject("Holder");
        // The holder stays inactive while both components get their targets, so they only act, on
        // activation, once their fields are set.
        holder.SetActive(false);
        var a1 = holder.AddComponent<ActiveInLow>();
        a1.Target = go;
        var a2 = holder.AddComponent<ActiveInLow>();
        a2.Target = mb;
        // The first component keeps its default Active and the second is set to true. On a low-end
        // device the target object is then deactivated and the behaviour is enabled.
        a2.Active = true;
        holder.SetActive(true);
    }

    [Fact]
    public void ActiveInLowSetsTargetsOnLowEndDevice()
    {
        GameObject go; Probe mb;
        Toggle(1024, out go, out mb);
        Assert.True(!go.activeSelf && mb.enabled);
    }

    [Fact]
    public void ActiveInLowLeavesTargetsAloneElsewhere()
    {
        GameObject go; Probe mb;
        Toggle(4096, out go, out mb);
        Assert.True(go.activeSelf && !mb.enabled);
    }

    [Fact]
    public void UnscaledTimeParticleSimulatesByRealTime()
    {
        EngineLoop.Reset();
        var go = new GameObject("Fx", typeof(ParticleSystem));
        var sub = Child("sub", go.transform, typeof(ParticleSystem)).GetComponent<ParticleSystem>();
        go.AddComponent<UnscaledTimeParticle>();
        Time.timeScale = 0;
        // Four frames of 0.25 s bring both the root system and the child system to 0.75, so one of
        // the four frames does not advance them.
        EngineLoop.Run(4, 0.25f);
        Assert.Equal(0.75f, go.GetComponent<ParticleSystem>().time, 4);
        Assert.Equal(0.75f, sub.time, 4);
        go.SetActive(false);
        EngineLoop.Run(4, 0.25f);
        // The four frames while inactive are not counted: after reactivation one frame moves the
        // child from 0.75 to 1.
        go.SetActive(true);
        EngineLoop.Step(0.25f);
        Assert.Equal(1f, sub.time, 4);
    }

    [Fact]
    public void ReflectAnalyzeWritesTypeAndMemberDumps()
    {
        // A unique temporary folder is set as the persistent data path, so the dump files written
        // there can be read back and deleted.
        string dir = Path.Combine(Path.GetTempPath(), "reflect_" + Guid.NewGuid().ToString("N"));
        string old = Environment.GetEnvironmentVariable("GAME_PERSISTENT_DATA_PATH");
        Environment.SetEnvironmentVariable("GAME_PERSISTENT_DATA_PATH", dir);
        try
        {
            // A loaded assembly with one type whose base is in an assembly that is not there.
            var missing = new PersistedAssemblyBuilder(new AssemblyName("MissingAssembly"), typeof(object).Assembly);
            var missingBase = missing.DefineDynamicModule("MissingAssembly").DefineType("MissingBase", TypeAttributes.Public);
            missingBase.CreateType();
            var partly = new PersistedAssemblyBuilder(new AssemblyName("PartlyLoadable"), typeof(object).Assembly);
            var module = partly.DefineDynamicModule("PartlyLoadable");
            module.DefineType("Loadable", TypeAttributes.Public).CreateType();
            // Unloadable derives from a type whose assembly is never loaded. The later check that
            // Loadable is still listed shows that the dump survives an assembly with a type that
            // cannot be resolved.
            module.DefineType("Unloadable", TypeAttributes.NotPublic, missingBase).CreateType();
            var image = new MemoryStream();
            partly.Save(image);
            image.Position = 0;
            // Loaded into the default context, so the assembly is among those the dump walks.
            AssemblyLoadContext.Default.LoadFromStream(image);

            EngineLoop.Reset();
            new GameObject("Dump", typeof(ReflectAnalyze));
            EngineLoop.Step(0.1f);
            string types = File.ReadAllText(Path.Combine(dir, "ReflectedTypes.txt"));
            Assert.Contains("ReflectAnalyze" + Environment.NewLine, types);
            Assert.Contains(Environment.NewLine + "Loadable" + Environment.NewLine, types);
            string members = File.ReadAllText(Path.Combine(dir, "ReflectedMembers.txt"));
            // Each member line reads kind, static or instance, declaring type, value type and
            // name.
            Assert.Contains("ctor static ReflectAnalyze Void .ctor()", members);
            Assert.Contains("prop static UnityEngine.Time Single timeScale", members);
            Assert.Contains("field instance BallShadowCtrl UnityEngine.Color color", members);
        }
        finally
        {
            Environment.SetEnvironmentVariable("GAME_PERSISTENT_DATA_PATH", old);
            Directory.Delete(dir, true);
        }
    }
}
