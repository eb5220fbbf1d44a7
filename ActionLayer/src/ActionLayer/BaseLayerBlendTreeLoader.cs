/*
 * Reads a JSON asset describing base-layer blend trees and turns it into BlendTree objects held by
 * one lazily created instance. The first GetInstance call runs the private constructor, which
 * calls LoadAndParseJson. That method loads the text asset through ResManager and builds, for each
 * array element, an id, a state name, a parameter name and a clip list, recording every clip name
 * in a set as well. Later calls reuse the instance, so the file is parsed once and
 * GetAllBlendTrees hands out the same list each time.
 */
using System.Collections.Generic;
using System.Collections.Generic;
using UnityEngine;
using Capstones.UnityFramework;

namespace ActionLayer
{
    public class BaseLayerBlendTreeLoader
    {
        /// <summary>
        /// Runtime path passed to ResManager.LoadRes by LoadAndParseJson.
        /// </summary>
        public static readonly string BASE_LAYER_BLEND_TREE_CONFIG_JSON_FILE
            = "Assets/CapstonesRes/Game/Config/BaseLayerBlendTreeConfig.json";

        public static readonly string BASE_LAYER_BLEND_TREE_CONFIG_JSON_FILE_EDITOR
            = "Assets/EditorScripts/Editor/Animation/BaseLayerBlendTreeConfigEditor.json";

        /// <summary>
        /// Keys looked up with GetField: the first three and clips on each tree element, clipName
        /// and threshold on each entry inside clips.
        /// </summary>
        public static readonly string JSON_TITLE_ID = "id";
        public static readonly string JSON_TITLE_STATE_NAME = "stateName";
        public static readonly string JSON_TITLE_PARAMETER_NAME = "parameterName";
        public static readonly string JSON_TITLE_CLIPS = "clips";
        public static readonly string JSON_TITLE_CLIP_NAME = "clipName";
        public static readonly string JSON_TITLE_THRESHOLD = "threshold";

        private static BaseLayerBlendTreeLoader instance = null;

        private List<BlendTree> blendTrees;

        /// <summary>
        /// Being a set, a clip used by several trees is stored once.
        /// </summary>
        private HashSet<string> blendTreeUsedClips; /* This is a set including all clip 
                                                     * name involved in base layer blend
                                                     * trees */

        private BaseLayerBlendTreeLoader()
        {
            LoadAndParseJson();
        }

        public static BaseLayerBlendTreeLoader GetInstance()
        {
            if (instance == null)
            {
                instance = new BaseLayerBlendTreeLoader();
            }
            return instance;
        }

        private void LoadAndParseJson()
        {
            blendTrees = new List<BlendTree>();
            blendTreeUsedClips = new HashSet<string>();

            // A loaded object that is not a TextAsset becomes null through the as cast, and
            // asset.text then throws.
            TextAsset asset = ResManager.LoadRes(BASE_LAYER_BLEND_TREE_CONFIG_JSON_FILE,
                typeof(TextAsset)) as TextAsset;

            string jsonText = asset.text;
            JSONObject jsonObject = new JSONObject(jsonText);

            // The root must be a JSON array; each element needs id, stateName, parameterName and
            // clips (each with clipName and threshold), or GetField returns null and the read throws.
            foreach (var blendTreeJson in jsonObject.list)
            {
                // JSON numbers are read as floats; the int cast truncates, so an id of 3.9 becomes
                // 3.
                int id = (int)blendTreeJson.GetField(JSON_TITLE_ID).n;
                string stateName =
                    blendTreeJson.GetField(JSON_TITLE_STATE_NAME).str;
                string parameterName =
                    blendTreeJson.GetField(JSON_TITLE_PARAMETER_NAME).str;

                List<BlendTree.Clip> clips = new List<BlendTree.Clip>();
                foreach (var clipJson in blendTreeJson.GetField(JSON_TITLE_CLIPS).list)
                {
                    BlendTree.Clip clip = new BlendTree.Clip();
                    clip.clipName = clipJson.GetField(JSON_TITLE_CLIP_NAME).str;
                    clip.threshold = clipJson.GetField(JSON_TITLE_THRESHOLD).n;
                    clips.Add(clip);
                    blendTreeUsedClips.Add(clip.clipName);
                }

                BlendTree blendTree = new BlendTree(
                    id, stateName, parameterName, clips);

                blendTrees.Add(blendTree);
            }
        }

        /// <summary>
        /// Returns the loader's own list, not a copy, so changes made by one caller are seen by
        /// every later one.
        /// </summary>
        public List<BlendTree> GetAllBlendTrees()
        {
            return this.blendTrees;
        }
    }

}
