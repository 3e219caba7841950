using UnityEngine;

// The material the camera's image is drawn through; the stand-in engine renders nothing.
public class PostProcessMonoBehaviour : MonoBehaviour {
	public Material material { get; set; }
}
