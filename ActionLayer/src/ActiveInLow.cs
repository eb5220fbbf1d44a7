/*
 * On enable, and only on low-end devices, applies Active to Target: SetActive for a GameObject,
 * the enabled flag for a MonoBehaviour.
 */
using Capstones.PlatExt;
using UnityEngine;


public class ActiveInLow : MonoBehaviour
{
    [Tooltip("GameObject or Component to Active or Deactive")]
    public UnityEngine.Object Target;
    public bool Active = false;
    public void Reset() { Target = this.gameObject; }
    public void OnEnable()
    {
        if (PlatDependant.IsLowEndDevice() && Target != null)
        {
            if (Target is GameObject)
                (Target as GameObject).SetActive(Active);

            // A Target of any other Component type matches neither check and is left unchanged.
            if (Target is MonoBehaviour)
                (Target as MonoBehaviour).enabled = Active;
        }
    }

}
