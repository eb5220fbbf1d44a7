/*
 * Holds two serialized lists, general object references and ScriptableObject assets, and has no
 * behaviour of its own.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 某些功能可能需要依赖内置资源，改换资源格式后导致引擎打包失败，改用MB序列化存储方便打包时候引用的地方
/// </summary>
public class CapsUnityUtilBehavBuiltinResourceContainer : MonoBehaviour
{
	public List<UnityEngine.Object> BuiltinResRef = new List<UnityEngine.Object>();

	public List<ScriptableObject> ScriptableAssets = new List<ScriptableObject>();
}
