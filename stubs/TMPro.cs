// Plain stand-in for the TextMesh Pro text components, written from the project's calls.
using UnityEngine;

namespace TMPro
{
    public class TextMeshProFont : Object
    {
    }

    // What the screen-space and the world-space text components share.
    public abstract class TMP_Text : MonoBehaviour
    {
        private Material _fontMaterial;

        public string text { get; set; }
        public TextMeshProFont font { get; set; }
        public Material fontSharedMaterial { get; set; }
        public Material fontMaterial { get { return this._fontMaterial ??= Object.Instantiate(this.fontSharedMaterial); } set { this.fontSharedMaterial = value; this._fontMaterial = null; } }
    }

    public class TextMeshProUGUI : TMP_Text
    {
    }

    public class TextMeshPro : TMP_Text
    {
    }
}
