using UnityEngine;
using UnityEngine.UI;

namespace UIExt
{
    /// <summary>
    /// Image bytes (PNG or JPEG) for its object's RawImage or Image, put there by ApplySource.
    /// </summary>
    public class BytesImageSource : MonoBehaviour
    {
        public byte[] Source;

        /// <summary>Loads Source into a texture and shows it on the RawImage, else on the Image as a sprite.</summary>
        public void ApplySource()
        {
            if (Source == null)
            {
                return;
            }
            var tex = new Texture2D(2, 2);
            if (!tex.LoadImage(Source))
            {
                return;
            }
            var raw = GetComponent<RawImage>();
            if (raw != null)
            {
                raw.texture = tex;
                return;
            }
            var image = GetComponent<Image>();
            if (image != null)
            {
                image.sprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
            }
        }
    }
}
