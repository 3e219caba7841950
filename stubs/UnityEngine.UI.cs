// A plain stand-in for the Unity UI module, written from the project's calls.
namespace UnityEngine.UI
{
    public class Image : MonoBehaviour
    {
        public Color color { get; set; } = new Color { a = 1f };
        public RectTransform rectTransform { get { return this.transform as RectTransform; } }
    }
}
