// Stand-in for the Unity engine (not the real engine): UIBehaviour, EventSystem, PointerEventData and RaycastResult.
// No input is routed; the classes hold what the code sets.
namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour
    {
        public virtual bool IsActive() { return isActiveAndEnabled; }
    }

    public class EventSystem : UIBehaviour
    {
        /// <summary>The event system enabled last.</summary>
        public static EventSystem current { get; set; }
        protected virtual void OnEnable() { current = this; }
        protected virtual void OnDisable() { if (current == this) current = null; }
    }

    public struct RaycastResult
    {
        public GameObject gameObject { get; set; }
    }

    public class PointerEventData
    {
        public PointerEventData(EventSystem eventSystem) { }
        public RaycastResult pointerCurrentRaycast { get; set; }
        public GameObject pointerPress { get; set; }
        public bool eligibleForClick { get; set; }
    }
}
