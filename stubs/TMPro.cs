// Plain stand-in for the TextMesh Pro text components, written from the project's calls.
using UnityEngine;

namespace TMPro
{
    public class TextMeshProFont : Object
    {
    }

    public class TextMeshProUGUI : MonoBehaviour
    {
        private Material _fontMaterial;

        public string text { get; set; }
        public TextMeshProFont font { get; set; }
        public Material fontSharedMaterial { get; set; }
        public Material fontMaterial { get { return this._fontMaterial ??= Object.Instantiate(this.fontSharedMaterial); } set { this.fontSharedMaterial = value; this._fontMaterial = null; } }
    }

    public class TextMeshPro : MonoBehaviour
    {
        private Material _fontMaterial;

        public string text { get; set; }
        public TextMeshProFont font { get; set; }
        public Material fontSharedMaterial { get; set; }
        public Material fontMaterial { get { return this._fontMaterial ??= Object.Instantiate(this.fontSharedMaterial); } set { this.fontSharedMaterial = value; this._fontMaterial = null; } }
    }
}
