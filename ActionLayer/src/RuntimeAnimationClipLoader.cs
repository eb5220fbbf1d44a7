/*
 * Builds, on first request, a single loader that reads the AnimationClipListHolder asset, indexes
 * its base-layer clip attributes by nameHash and keeps its upper-body clip names as they are. Name
 * lookups hash the name with ActionHashMap.Hash and then use the int overload.
 */
using System.Collections.Generic;
using UnityEngine;
using ActionLayer;
using Capstones.UnityFramework;

public class RuntimeAnimationClipLoader
{
    public static readonly string BASE_LAYER_IDLE
        = "A01";

    public static readonly string UPPER_BODY_LAYER_IDLE
        = "Empty";

    public static readonly string ANIMATION_CLIP_LIST_HOLDER_PATH
        = "Assets/CapstonesRes/Game/Config/AnimationClipListHolder.asset";

    private static RuntimeAnimationClipLoader instance = null;

    /// <summary>
    /// Dictionary.Add throws on a repeated key, so two base-layer entries with the same nameHash
    /// stop LoadClips partway.
    /// </summary>
    private Dictionary<int, AnimationClipAttribute> baseLayerClips;

    private List<string> upperBodyLayerClips;

    private RuntimeAnimationClipLoader()
	{
		baseLayerClips = new Dictionary<int, AnimationClipAttribute>();
        LoadClips();
    }

	public static RuntimeAnimationClipLoader GetInstance()
	{
		if (instance == null) {
			instance = new RuntimeAnimationClipLoader();
		}
		return instance;
	}

    /// <summary>
    /// On a miss two errors are logged: the int overload's with the hash, then this one with the
    /// name.
    /// </summary>
    public bool GetBaseLayerClipAttribute(string clipName, out AnimationClipAttribute attr)
    {
        int nameHash = ActionHashMap.Hash(clipName);
        bool res = GetBaseLayerClipAttribute(nameHash, out attr);
        if (!res)
        {
            Debug.LogError(string.Format("No such clip as '{0}' in base layer!", clipName));
        }
        return res;
    }

    public bool GetBaseLayerClipAttribute(int nameHash, out AnimationClipAttribute attr)
    {
        if (baseLayerClips.ContainsKey(nameHash))
        {
            attr = baseLayerClips[nameHash];
            return true;
        }
        else
        {
            Debug.LogError(string.Format("No such clip as '{0}' in base layer!", nameHash));
            // On a miss attr is the default struct, with every number zero and name null, so
            // callers must check the returned bool.
            attr = default(AnimationClipAttribute);
            return false;
        }
    }

    private void LoadClips()
    {
        AnimationClipListHolder holder = ResManager.LoadRes(ANIMATION_CLIP_LIST_HOLDER_PATH)
            as AnimationClipListHolder;
        foreach (var attr in holder.baseLayerClips)
        {
            this.baseLayerClips.Add(attr.nameHash, attr);
        }
        // Keeps the asset's own list rather than a copy.
        this.upperBodyLayerClips = holder.upperBodyLayerClips;
    }

    public Dictionary<int, AnimationClipAttribute> GetBaseLayerClips()
    {
        return baseLayerClips;
    }

    public List<string> GetUpperBodyLayerClips()
    {
        return upperBodyLayerClips;
    }
}
