-- The startup script ClientStartupAsset runs: the bindings at work.
local UnityEngine = clr.UnityEngine

local go = UnityEngine.GameObject("ball")
go.transform.position = UnityEngine.Vector3(1, 2, 3)
local pos = go.transform.position
print("object", go.name, "at", pos.x, pos.y, pos.z)

local v = UnityEngine.Vector3(3, 4, 0)
print("vector", v.x, v.y, "normalized x", UnityEngine.Vector3.Normalize(v).x)

UnityEngine.PlayerPrefs.SetInt("launches", UnityEngine.PlayerPrefs.GetInt("launches", 0) + 1)
UnityEngine.PlayerPrefs.Save()
print("preference launches", UnityEngine.PlayerPrefs.GetInt("launches", 0))

local grad = go:AddComponent(clr.UnityEngine.UI.GradientText)
grad:AddPointColors(0.5, UnityEngine.Color(1, 0, 0, 1))
print("client component", grad, "gradient points", grad.points.Count)
