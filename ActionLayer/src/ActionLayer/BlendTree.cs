using System.Collections.Generic;

namespace ActionLayer
{
    /// <summary>
    /// A blend tree of the animator's base layer: the state that plays it, the parameter that
    /// blends it and its clips with their thresholds.
    /// </summary>
    public class BlendTree
    {
        public struct Clip
        {
            public string clipName;
            public float threshold;
        }

        public int id;
        public string stateName;
        public string parameterName;
        public List<Clip> clips;

        public BlendTree(int id, string stateName, string parameterName, List<Clip> clips)
        {
            this.id = id;
            this.stateName = stateName;
            this.parameterName = parameterName;
            this.clips = clips;
        }
    }
}
