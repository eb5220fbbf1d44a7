using System.Collections;
using UnityEngine;

/// <summary>
/// The players' shadows: Camera renders the shadow map, which only runs above the low shader
/// quality; shaders read its strength from the global _ShadowIntensity.
/// </summary>
public class ShadowManager : MonoBehaviour
{
    public Camera Camera;
    public string shaderQuality;

    /// <summary>
    /// Sets the shader quality ("low" turns the shadow camera off); bSyncCall applies it now,
    /// otherwise on the next frame.
    /// </summary>
    public void Init(string shaderQualityValue, bool bSyncCall)
    {
        shaderQuality = shaderQualityValue;
        if (bSyncCall)
        {
            Apply();
        }
        else
        {
            StartCoroutine(ApplyNextFrame());
        }
    }

    public void SetShadowIntensity(float intensity)
    {
        Shader.SetGlobalFloat("_ShadowIntensity", intensity);
    }

    private IEnumerator ApplyNextFrame()
    {
        yield return null;
        Apply();
    }

    private void Apply()
    {
        if (Camera != null)
        {
            Camera.enabled = !string.Equals(shaderQuality, "low", System.StringComparison.OrdinalIgnoreCase);
        }
    }
}
