using UnityEngine;

/// <summary>
/// Dresses a player model: swaps its body, eyelash and weapon objects and puts the kit's textures,
/// colours and values on their materials.
/// </summary>
public class PlayerBuilder : MonoBehaviour
{
    // The current parts, children of this object.
    public GameObject body;
    public GameObject eyelash;
    public GameObject weapon;

    /// <summary>
    /// Puts each given part under this object in place of the current one (a null part keeps the
    /// current one), then sets the given values on the parts' materials; the body's materials
    /// switch to the shader named by _new_shader when one is named.
    /// </summary>
    public void Replace(GameObject _body_new, Texture _body_detail_new, Texture _head_detail_lite_new, GameObject _eyelash_new, Texture _eyelash_tex_new, Color _eyelash_color_new, Texture _face_Base_new, GameObject _weapon_new, float _weapon_Illumi_new, Texture _weapon_Tex_new, Texture _body_toon_map_new, bool _use_custom_bright_morph_new, string _new_shader)
    {
        body = Swap(body, _body_new);
        eyelash = Swap(eyelash, _eyelash_new);
        weapon = Swap(weapon, _weapon_new);

        foreach (var mat in Materials(body, _new_shader))
        {
            mat.SetTexture("_DetailTex", _body_detail_new);
            mat.SetTexture("_HeadDetailTex", _head_detail_lite_new);
            mat.SetTexture("_FaceBaseTex", _face_Base_new);
            mat.SetTexture("_ToonMap", _body_toon_map_new);
            mat.SetFloat("_UseCustomBrightMorph", _use_custom_bright_morph_new ? 1 : 0);
        }
        foreach (var mat in Materials(eyelash, null))
        {
            mat.SetTexture("_MainTex", _eyelash_tex_new);
            mat.SetColor("_Color", _eyelash_color_new);
        }
        foreach (var mat in Materials(weapon, null))
        {
            mat.SetTexture("_MainTex", _weapon_Tex_new);
            mat.SetFloat("_Illumin", _weapon_Illumi_new);
        }
    }

    /// <summary>
    /// Puts a new kit on the current body and eyelash: textures, colours, glow, HSV shift and grey
    /// parameters; the body's materials switch to the shader named by _new_shader when one is named.
    /// </summary>
    public void ReplaceKitNewIllumin(Texture _body_detail_new, Texture _head_detail_lite_new, Vector4 _body_pos_new, Texture _eyelash_tex_new, Texture _face_base_new, Color _head_Color_new, Color _hair_Color_new, Color _eyelash_color_new, Vector3 _glow_Color_new, Vector3 _HSV_Shift_new, Vector2 Gray_Param_new, Texture _body_toon_map_new, string _new_shader)
    {
        foreach (var mat in Materials(body, _new_shader))
        {
            mat.SetTexture("_DetailTex", _body_detail_new);
            mat.SetTexture("_HeadDetailTex", _head_detail_lite_new);
            mat.SetVector("_BodyPos", _body_pos_new);
            mat.SetTexture("_FaceBaseTex", _face_base_new);
            mat.SetColor("_HeadColor", _head_Color_new);
            mat.SetColor("_HairColor", _hair_Color_new);
            mat.SetVector("_GlowColor", _glow_Color_new);
            mat.SetVector("_HSVShift", _HSV_Shift_new);
            mat.SetVector("_GrayParam", Gray_Param_new);
            mat.SetTexture("_ToonMap", _body_toon_map_new);
        }
        foreach (var mat in Materials(eyelash, null))
        {
            mat.SetTexture("_MainTex", _eyelash_tex_new);
            mat.SetColor("_Color", _eyelash_color_new);
        }
    }

    private GameObject Swap(GameObject current, GameObject replacement)
    {
        if (replacement == null || replacement == current)
        {
            return current;
        }
        if (current != null)
        {
            Destroy(current);
        }
        replacement.transform.SetParent(transform, false);
        return replacement;
    }

    // The materials of a part's renderers, switched to the named shader first when one is named
    // and found.
    private static System.Collections.Generic.List<Material> Materials(GameObject part, string shaderName)
    {
        var mats = new System.Collections.Generic.List<Material>();
        if (part == null)
        {
            return mats;
        }
        Shader shader = string.IsNullOrEmpty(shaderName) ? null : Shader.Find(shaderName);
        foreach (var r in part.GetComponentsInChildren<Renderer>())
        {
            var mat = r.material;
            if (shader != null)
            {
                mat.shader = shader;
            }
            mats.Add(mat);
        }
        return mats;
    }
}
