/*
 * Unity asset data read by RuntimeAnimationClipLoader: base-layer clip attributes and upper-body
 * clip names.
 */
using UnityEngine;
using System.Collections.Generic;

public class AnimationClipListHolder : ScriptableObject
{
    public List<AnimationClipAttribute> baseLayerClips;

    public List<string> upperBodyLayerClips;
}
