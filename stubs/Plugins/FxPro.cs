// Stand-in for the FxPro post-processing plug-in (not the real library): the component keeps its
// depth-of-field values; nothing is rendered.
using UnityEngine;

namespace FxProNS
{
    [System.Serializable]
    public class DOFHelperParams
    {
    }
}

public class FxPro : MonoBehaviour
{
    public FxProNS.DOFHelperParams DOFParams = new FxProNS.DOFHelperParams();
    public bool DOFEnabled;
}
