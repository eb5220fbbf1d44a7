/*
 * Runs Lua scripts through GlobalLua.DoString and checks both the values they return and the
 * engine state they leave. The constructor resets EngineLoop and sends error-level Debug messages
 * into errors, so a test can assert that a script logged nothing or exactly the messages expected;
 * Dispose removes that hook. Scripts assert inside Lua, return objects for C# assertions, or
 * return Lua functions that C# later calls through BaseDynamic.Call to check work spread over
 * frames or threads.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Capstones.Dynamic;
using Capstones.LuaWrap;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Engine objects, value types, statics and enums, tweens, resources and scenes, HTTP, and the dispatch rules:
// each a Lua script run through the real binding.
public class LuaBindingTests : IDisposable
{
    /// <summary>
    /// xUnit makes a new instance for each test, so this list only holds errors from the current
    /// test.
    /// </summary>
    readonly List<string> errors = new List<string>();

    public LuaBindingTests()
    {
        EngineLoop.Reset();
        // Only messages at the "Error" level are kept; other levels are dropped.
        Debug.LogHook = (level, m) => { if (level == "Error") errors.Add(m); };
    }

    public void Dispose()
    {
        Debug.LogHook = null;
    }

    static object[] Lua(string code)
    {
        // Every script gets U and UI as locals for the engine and UI namespaces. The extra line
        // shifts Lua's line numbers by one in messages.
        return GlobalLua.DoString("local U, UI = clr.UnityEngine, clr.UnityEngine.UI\n" + code);
    }

    static T Val<T>(object o)
    {
        // Unwraps a value-type object returned from Lua into the C# struct T.
        return DynamicHelper.UnwrapDynamic<T>(o);
    }

    [Fact]
    public void ScriptReadsWritesAndCallsEngineObjects()
    {
        // png: the header of a 3x2 PNG, which BytesImageSource shows as a sprite.
        var r = Lua(@"local png = clr.System.Convert.FromBase64String('iVBORw0KGgoAAAANSUhEUgAAAAMAAAAC')
local go = U.GameObject('parent')
local t = go.transform
t:Rotate(0, 90, 0)
local ui = U.GameObject('ui', {U.RectTransform, UI.Text, UI.Mask, UI.Slider})
local rt = ui.transform
rt:SetParent(t, false)
rt.sizeDelta = U.Vector2(100, 20)
rt.anchoredPosition = U.Vector2(5, 0)
assert(t.childCount == 1 and t:GetChild(0) == rt and t:Find('ui') == rt and rt.root == t and rt.rect.width == 100)
local text = ui:GetComponent(UI.Text)
text.text = 'hi'
text.color = U.Color.black
assert(text.preferredWidth > 0 and text.gameObject == ui)
ui:GetComponent(UI.Mask).enabled = false
local slid
ui:GetComponent(UI.Slider).onValueChanged:AddListener(function(v) slid = v end)
ui:GetComponent(UI.Slider).value = 0.25
assert(slid == 0.25)
local mat = U.Material(U.Shader.Find('Custom/Test'))
mat:SetColor('_Tint', U.Color(0, 1, 0, 1))
mat:SetFloat('_F', 2.5)
mat:SetInt('_I', 3)
local img = U.GameObject('img'):AddComponent(UI.Image)
img.material = mat
local src = img.gameObject:AddComponent(clr.UIExt.BytesImageSource)
src.Source = png
src:ApplySource()
local mr = go:AddComponent(U.MeshRenderer)
mr.sharedMaterial = mat
assert(mr.sharedMaterial == mat and mr.material ~= mat and mr.material.shader == mat.shader)
go:AddComponent(U.SkinnedMeshRenderer).materials = {mat, mat}
local a = go:AddComponent(U.AudioSource)
a:Play()
assert(a.isPlaying)
a:Stop()
go:AddComponent(U.Animator):Play('Run', 0, 0.5)
go:AddComponent(U.Light).intensity = 3
go:AddComponent(U.Canvas).enabled = false
local cam = U.GameObject('cam'):AddComponent(U.Camera)
cam.gameObject.tag = 'MainCamera'
assert(U.Camera.main == cam and go.camera == nil and cam.camera == cam)
cam:Render()
local rtex = U.RenderTexture.GetTemporary(64, 32, 24, U.RenderTextureFormat.ARGB32)
U.RenderTexture.active = rtex
local tex = U.Texture2D(64, 32)
tex:ReadPixels(U.Rect(0, 0, 64, 32), 0, 0)
tex:Apply()
U.RenderTexture.active = nil
U.RenderTexture.ReleaseTemporary(rtex)
local e = clr.UnityEngine.EventSystems.PointerEventData(nil)
local hit = e.pointerCurrentRaycast
hit.gameObject = ui
e.pointerCurrentRaycast = hit
e.pointerPress = go
e.eligibleForClick = true
local fx = go:AddComponent(clr.FxPro)
fx.DOFEnabled = true
fx.DOFParams = clr.FxProNS.DOFHelperParams()
go:AddComponent(clr.CapsUnityLuaBehav).enabled = false
go:AddComponent(clr.ScrollRectExSameSize).enabled = false
local copy = U.Object.Instantiate(go)
U.Object.Destroy(copy)
assert(go:Equals(go) and not go:Equals(ui))
return go, e, rtex, copy");
        // Lua asserts raise errors inside the script, so an empty list also means every assert in
        // it passed.
        Assert.Empty(errors);
        var go = (GameObject)r[0];
        // The Lua side gave the parent exactly one child, the UI object.
        var ui = go.transform.GetChild(0).gameObject;
        Assert.Equal(90f, go.transform.eulerAngles.y, 3);
        Assert.Equal(new Vector2(5, 0), ((RectTransform)ui.transform).anchoredPosition);
        Assert.Equal("hi", ui.GetComponent<Text>().text);
        Assert.Equal(Color.black, ui.GetComponent<Text>().color);
        Assert.False(ui.GetComponent<Mask>().enabled);
        var img = GameObject.Find("img").GetComponent<Image>();
        Assert.Equal(new Color(0, 1, 0, 1), img.material.GetColor("_Tint"));
        Assert.Equal(2.5f, img.material.GetFloat("_F"));
        // A value set with SetInt reads back through GetFloat as 3.
        Assert.Equal(3f, img.material.GetFloat("_I"));
        Assert.Equal(3, img.sprite.texture.width);
        Assert.Equal(2, go.GetComponent<SkinnedMeshRenderer>().materials.Length);
        // The source was stopped after Play, so it is no longer playing.
        Assert.False(go.GetComponent<AudioSource>().isPlaying);
        var state = go.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0);
        Assert.Equal(Animator.StringToHash("Run"), state.shortNameHash);
        Assert.Equal(0.5f, state.normalizedTime);
        Assert.Equal(3f, go.GetComponent<Light>().intensity);
        Assert.False(go.GetComponent<Canvas>().enabled);
        Assert.False(go.GetComponent<CapsUnityLuaBehav>().enabled);
        Assert.False(go.GetComponent<ScrollRectExSameSize>().enabled);
        Assert.True(go.GetComponent<FxPro>().DOFEnabled);
        // Setting RenderTexture.active to nil in Lua cleared the C# static.
        Assert.Null(RenderTexture.active);
        Assert.Equal(RenderTextureFormat.ARGB32, ((RenderTexture)r[2]).format);
        var e = (UnityEngine.EventSystems.PointerEventData)r[1];
        Assert.Same(ui, e.pointerCurrentRaycast.gameObject);
        Assert.Same(go, e.pointerPress);
        Assert.True(e.eligibleForClick);
        // The instantiated copy was destroyed, so Unity's == reports it as null.
        Assert.True((GameObject)r[3] == null);
    }

    [Fact]
    public void ValueTypesAreMadeByCallingTheTypeAndChangedInTheirContainer()
    {
        var r = Lua(@"
local v = U.Vector3(3, 0, 4)
v.y = 2
local n = U.Vector3.Normalize(v)
assert(v.y == 2 and math.abs(n.x - 3 / math.sqrt(29)) < 1e-6 and U.Vector3.zero.x == 0 and U.Vector3.one.z == 1 and U.Vector3.back.z == -1)
local v2 = U.Vector2(1, 2)
v2.x = 7
assert(U.Vector2.zero.y == 0)
local q = U.Quaternion.Euler(0, 90, 0)
local half = U.Quaternion.Slerp(U.Quaternion(0, 0, 0, 1), q, 0.5)
assert(math.abs(half.eulerAngles.y - 45) < 1e-3)
q.eulerAngles = U.Vector3(0, 0, 30)
local rc = U.Rect(0, 0, 10, 20)
rc.xMin = 4
rc.height = 5
local c = U.Color(1, 0, 0, 1)
c.a = 0.5
assert(U.Color.white.g == 1 and U.Color.black.r == 0)
local hit = clr.UnityEngine.EventSystems.RaycastResult()
hit.gameObject = U.GameObject('hit')
return n, v2, q, rc, c, hit");
        Assert.Empty(errors);
        // Normalizing (3, 2, 4) gives a unit vector, while v itself kept y = 2.
        Assert.Equal(1f, Val<Vector3>(r[0]).magnitude, 5);
        Assert.Equal(new Vector2(7, 2), Val<Vector2>(r[1]));
        // Assigning eulerAngles to the Lua-held quaternion changed the returned value to z = 30.
        Assert.Equal(30f, Val<Quaternion>(r[2]).eulerAngles.z, 3);
        var rc = Val<Rect>(r[3]);
        // Setting xMin = 4 on (0, 0, 10, 20) keeps xMax at 10, so x becomes 4 and width 6. Then
        // height is set to 5.
        Assert.Equal(new[] { 4f, 6f, 10f, 5f }, new[] { rc.x, rc.width, rc.xMax, rc.height });
        Assert.Equal(new Color(1, 0, 0, 0.5f), Val<Color>(r[4]));
        Assert.Equal("hit", Val<UnityEngine.EventSystems.RaycastResult>(r[5]).gameObject.name);
    }

    [Fact]
    public void StaticsAndEnumTables()
    {
        // PlayerPrefs are written under a unique temporary folder, so the restart below reads only
        // this test's file.
        string dir = Path.Combine(Path.GetTempPath(), "prefs_" + Guid.NewGuid().ToString("N"));
        string old = Environment.GetEnvironmentVariable("GAME_PERSISTENT_DATA_PATH");
        Environment.SetEnvironmentVariable("GAME_PERSISTENT_DATA_PATH", dir);
        try
        {
            Screen.width = 800;
            // One frame of 0.1 s before the script, which is why the script sees frameCount 1 and
            // deltaTime 0.1.
            EngineLoop.Step(0.1f);
            var r = Lua(@"
local P, T = U.PlayerPrefs, U.Time
P.SetInt('i', 7)
P.SetFloat('f', 1.5)
P.SetString('s', 'kept')
P.Save()
P.SetInt('unsaved', 1)
T.timeScale = 0.5
local op = U.Resources.UnloadUnusedAssets()
assert(op.isDone == true)
clr.System.GC.Collect()
assert(not U.Application.isEditor and U.Application.loadedLevelName == '' and T.frameCount == 1 and math.abs(T.deltaTime - 0.1) < 1e-6)
assert(math.abs(T.unscaledTime - 0.1) < 1e-6 and T.realtimeSinceStartup > 0 and U.Screen.width == 800 and U.Screen.height == 720)
assert(clr.System.Convert.ToInt16('7f', 16) == 127 and clr.System.Convert.ToInt16('12') == 12)
assert(clr.DG.Tweening.Ease.OutBack == clr.DG.Tweening.Ease.OutBack)
return U.TextureFormat.RGBA32, U.RenderTextureFormat.ARGB32, U.RenderTextureReadWrite.Linear, U.DepthTextureMode.Depth,
  U.RenderMode.WorldSpace, clr.DG.Tweening.Ease.OutBack, clr.DG.Tweening.LoopType.Yoyo, clr.ScrollRectExSameSize.Direction.Vertical");
            // Enum values cross back into C# as their CLR enum types, not as numbers.
            Assert.Equal(new object[] { TextureFormat.RGBA32, RenderTextureFormat.ARGB32, RenderTextureReadWrite.Linear, DepthTextureMode.Depth,
                RenderMode.WorldSpace, Ease.OutBack, LoopType.Yoyo, ScrollRectExSameSize.Direction.Vertical }, r);
            Assert.Equal(0.5f, Time.timeScale);
            // A restart: the saved values come back from the file, the unsaved one is gone.
            EngineLoop.Reset();
            r = Lua("local P = U.PlayerPrefs return P.GetInt('i'), P.GetFloat('f'), P.GetString('s'), P.HasKey('unsaved')");
            // Lua numbers come back as doubles, so the saved int reads back as 7.0.
            Assert.Equal(new object[] { 7.0, 1.5, "kept", false }, r);
            Assert.Empty(errors);
        }
        finally
        {
            Environment.SetEnvironmentVariable("GAME_PERSISTENT_DATA_PATH", old);
            if (Directory.Exists(dir)) Directory.Delete(dir, true);
        }
    }

    [Fact]
    public void TweenSequenceRunsOverFramesAndCallsBackIntoLua()
    {
        var r = Lua(@"
local D = clr.DG.Tweening
D.Core.DOTweenComponent.Create()
local S, X = D.ShortcutExtensions, D.TweenSettingsExtensions
local go = U.GameObject('tw', {U.RectTransform, UI.Image})
local log = {}
local seq = D.DOTween.Sequence()
X.Append(seq, S.DOFade(go:GetComponent(UI.Image), 0, 1))
X.AppendInterval(seq, 0.5)
X.AppendCallback(seq, function() log[#log + 1] = U.Time.frameCount end)
X.Append(seq, S.DOScale(go.transform, 3, 1))
X.Append(seq, S.DOAnchorPosX(go.transform, 100, 1))
return go, log");
        var go = (GameObject)r[0];
        var log = (BaseDynamic)r[1];
        var rt = (RectTransform)go.transform;
        // After 0.6 s the one-second fade is partway done, and the callback, due after the fade
        // and the 0.5 s interval, has not run.
        EngineLoop.Run(6, 0.1f);
        Assert.InRange(go.GetComponent<Image>().color.a, 0.01f, 0.99f);
        Assert.Null(log[1]);
        // At 1.6 s the fade is done and the callback has run at frame 15, after the 1.5 s it waits
        // for. The scale tween, which ends at 2.5 s, is partway.
        EngineLoop.Run(10, 0.1f);
        Assert.Equal(0f, go.GetComponent<Image>().color.a);
        Assert.Equal(15.0, log[1]);
        Assert.InRange(rt.localScale.x, 1.01f, 2.99f);
        // At 3.6 s the scale has ended at 2.5 s and the anchor move at 3.5 s. An empty log[2]
        // shows that the callback ran only once.
        EngineLoop.Run(20, 0.1f);
        Assert.Equal(new Vector3(3, 3, 3), rt.localScale);
        Assert.Equal(100f, rt.anchoredPosition.x);
        Assert.Null(log[2]);
        Assert.Empty(errors);
    }

    [Fact]
    public void ResourcesAndScenes()
    {
        var r = Lua(@"
local R = clr.Capstones.UnityFramework.ResManager
local path = 'Assets/CapstonesRes/Game/Config/BaseLayerBlendTreeConfig.json'
assert(R.LoadRes(path).text:find('Locomotion') and R.LoadRes(path, U.TextAsset).name == 'BaseLayerBlendTreeConfig' and R.LoadRes(path, U.Material) == nil)
local cam = R.CreateCameraAndEventSystem()
assert(R.FindUICamera() == cam and R.CreateCameraAndEventSystem() == cam)
local kept = U.GameObject('kept')
R.DontDestroyOnLoad(kept)
local a, dlg = U.GameObject('a'), U.GameObject('dlg')
local packed = R.PackSceneAndDialogs({a})
assert(a.transform.parent.gameObject == packed.sceneObj and packed.dialogObjs:Contains(dlg) and not packed.dialogObjs:Contains(a))
assert(R.PackSceneObj().transform.childCount == 2)
R.LoadSceneImmediate('S1')
assert(U.GameObject.Find('dlg') == nil and U.GameObject.Find('kept') == kept and U.Application.loadedLevelName == 'S1')
local req = R.LoadSceneAsync('S2', false)
return req, cam, kept, function()
  U.GameObject('saved')
  R.SaveCurObjects()
  R.CanDestroyAll(kept)
  U.GameObject('new')
  R.DestroyAll()
  return R.GetDistributeFlags().Length
end");
        var req = (Capstones.UnityFramework.ResManager.LoadResAsyncRequest)r[0];
        Assert.False(req.IsDone);
        // The async scene load is not done when the script returns, and one frame completes it.
        EngineLoop.Step(0.02f);
        Assert.True(req.IsDone);
        Assert.Equal("S2", Application.loadedLevelName);
        // The deferred function returns 0 distribute flags. After it runs, the object made before
        // SaveCurObjects survives, kept (passed to CanDestroyAll) is destroyed, and the object
        // made afterwards is gone.
        Assert.Equal(new object[] { 0.0 }, ((BaseDynamic)r[3]).Call());
        Assert.True((Camera)r[1] != null);
        Assert.NotNull(GameObject.Find("saved"));
        Assert.True((GameObject)r[2] == null);
        Assert.Null(GameObject.Find("new"));
        Assert.Empty(errors);
    }

    [Fact]
    public void HttpRequestsToALocalServer()
    {
        // Binding port 0 makes the system choose a free port. The listener is then stopped so that
        // HttpListener can take the same port.
        var l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        int port = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        var server = new HttpListener();
        server.Prefixes.Add("http://127.0.0.1:" + port + "/");
        server.Start();
        var seen = new List<string>();
        // Holds the /slow handler open, for up to 10 s, until the finally block releases it, so
        // that request is still pending when the script stops it.
        var release = new ManualResetEventSlim();
        new Thread(() =>
        {
            try
            {
                while (true)
                {
                    var ctx = server.GetContext();
                    // Each request is answered on a pool thread, so the held /slow request does
                    // not block the other three.
                    ThreadPool.QueueUserWorkItem(_ =>
                    {
                        // The stopped request's connection may be gone by the time it is answered.
                        try
                        {
                            string body = new StreamReader(ctx.Request.InputStream).ReadToEnd();
                            lock (seen) seen.Add(ctx.Request.HttpMethod + " " + ctx.Request.Url.PathAndQuery + " " + ctx.Request.ContentType + " " + body);
                            if (ctx.Request.Url.AbsolutePath == "/slow") release.Wait(10000);
                            ctx.Response.StatusCode = ctx.Request.Url.AbsolutePath == "/missing" ? 404 : 200;
                            ctx.Response.Close();
                        }
                        catch (Exception) { }
                    });
                }
            }
            catch (Exception) { }
        }) { IsBackground = true }.Start();
        try
        {
            // Four requests start at once: a JSON POST, a form sent as a GET query, a raw POST
            // body and a slow GET. The returned function reports IsDone and Error for each one
            // and, when passed true, first stops the fourth.
            var r = Lua(@"local url = 'http://127.0.0.1:" + port + @"/'
local H = clr.Capstones.UnityFramework.HttpRequest
local json = H.HttpRequestDataJson()
json:Add('a', 1)
json:Add('b', 'x')
json:Add('c', true)
json:Remove('c')
assert(json.Data.Count == 2)
local form = H.HttpRequestData()
form:Add('k', 'v w')
assert(form:Encode() == 'k=v%20w' and form.Encoded == 'k=v%20w')
local raw = H.HttpRequestData()
raw.Encoded = 'raw body'
local reqs = { H(url .. 'json', json, 'POST'), H(url .. 'missing', form, 'GET'), H(url .. 'raw', raw), H(url .. 'slow', 'GET') }
for _, q in ipairs(reqs) do q:StartRequest() end
return function(stop)
  if stop then reqs[4]:StopRequest() end
  local s = {}
  for i, q in ipairs(reqs) do s[#s + 1] = tostring(q.IsDone) .. ' ' .. tostring(q.Error) end
  return table.concat(s, ', ')
end");
            var status = (BaseDynamic)r[0];
            Func<bool, string> poll = stop =>
            {
                string s = null;
                // Polls for up to 500 × 20 ms until enough requests are done. Three "true" entries
                // split into 4 pieces, which ends the first poll; the poll with stop needs all
                // four, which gives 5 pieces.
                for (int i = 0; i < 500 && (s = (string)status.Call(stop)[0]).Split("true").Length < (stop ? 5 : 4); i++) Thread.Sleep(20);
                return s;
            };
            Assert.Equal("true nil, true HTTP 404 Not Found, true nil, false nil", poll(false));
            Assert.Equal("true nil, true HTTP 404 Not Found, true nil, true Request stopped.", poll(true));
            lock (seen)
            {
                // Requests can arrive in any order, so the log is sorted before it is compared.
                // Entries with no content type and no body end in two spaces.
                seen.Sort();
                Assert.Equal(new[] { "GET /missing?k=v%20w  ", "GET /slow  ", "POST /json application/json {\"a\":1,\"b\":\"x\"}",
                    "POST /raw application/x-www-form-urlencoded raw body" }, seen);
            }
            Assert.Empty(errors);
        }
        finally
        {
            // Releasing first lets the held handler finish before the listener closes.
            release.Set();
            server.Close();
        }
    }

    [Fact]
    public void DispatchRules()
    {
        var r = Lua(@"
local cam = U.GameObject('cam'):AddComponent(U.Camera)
local t = cam.transform
-- Base-type walk: Component's gameObject and transform, GameObject's SetActive reached from a Camera.
cam.gameObject:SetActive(false)
assert(t.gameObject == cam.gameObject and not cam.gameObject.activeSelf)
-- Colon and dot calls reach the same core with the same arguments.
cam.gameObject.SetActive(true)
t.Rotate(0, 90, 0)
t:Rotate(0, 90, 0)
-- Read-only keys, a missing one and a failing call are logged, not thrown.
cam.gameObject.activeSelf = false
U.Time.frameCount = 5
cam.noSuchKey = 1
t:GetChild(3)
-- Value-type containers: a field write changes that container only; position is a copy.
local p = t.position
local p2 = p
p.x = 9
assert(p2.x == 9 and t.position.x == 0)
t.position = p
p.x = 1
assert(t.position.x == 9)
-- The constructor entry: calling a type, precompiled or reflective.
return cam, U.GameObject('made'), clr.System.Text.StringBuilder('sb'):Append('!'):ToString()");
        var cam = (Camera)r[0];
        Assert.True(cam.gameObject.activeSelf);
        // The dot call and the colon call each rotated the transform by 90 degrees, giving 180.
        Assert.Equal(180f, cam.transform.eulerAngles.y, 3);
        Assert.Equal(9f, cam.transform.position.x);
        Assert.Equal("made", ((GameObject)r[1]).name);
        Assert.Equal("sb!", r[2]);
        // The script's write to frameCount was rejected, and no frame has run since the reset, so
        // the count is still 0.
        Assert.Equal(0, Time.frameCount);
        // Exactly four errors are logged, in script order: the two read-only writes, the missing
        // key and the out-of-range GetChild.
        Assert.Equal(4, errors.Count);
        Assert.Contains("'activeSelf'. Read-only?", errors[0]);
        Assert.Contains("'frameCount'. Read-only?", errors[1]);
        Assert.Contains("'noSuchKey'", errors[2]);
        Assert.Contains("ArgumentOutOfRange", errors[3]);
    }
}
