namespace ActionLayer
{
    public static class ActionHashMap
    {
        /// <summary>
        /// The hash of an animation name, the one the Animator gives its states
        /// (Animator.StringToHash). The clip list asset stores its nameHash values this way.
        /// </summary>
        public static int Hash(string name)
        {
            return UnityEngine.Animator.StringToHash(name);
        }
    }
}
