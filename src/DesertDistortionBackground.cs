/*
 * Sets up a background camera with a post-process component whose material is loaded by name from
 * ResourceManager. It clears only depth, places its container at z 300 and adds no layers.
 */
using UnityEngine;

public class DesertDistortionBackground : AbstractBackground {
	private PostProcessMonoBehaviour _postProcessMonoBehaviour;

        public DesertDistortionBackground(ZoomableCamera zoomableCamera) : base(zoomableCamera,
            "Background","DesertDistortionBackgroundCamera","DesertDistortionBackgroundContainer") {
		_postProcessMonoBehaviour = _camera.gameObject.AddComponent<PostProcessMonoBehaviour>();
        _camera.depth = CameraDepths.DESERT_DISTORTION;
        _camera.clearFlags = CameraClearFlags.Depth;

        _container.transform.position = new Vector3(0, 0, 300);
        // The cast throws if the named resource is not a Material.
        _postProcessMonoBehaviour.material = (Material)Singleton<ResourceManager>.instance.GetRawByName("DESERT_DISTORTION_MATERIAL");

    }
	
	/// <summary>
	/// Empty override, so this background adds no layers.
	/// </summary>
	protected override void _AddLayers () { 
	}
}
