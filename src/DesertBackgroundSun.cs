/*
 * Sets up a background camera for the desert sun scene. The constructor draws this camera at its
 * own depth and clears only depth, so colour from cameras drawn earlier stays under it, and it
 * places the layer container at z 500. _AddLayers then adds a gradient, the landscape gradients
 * and the sun, in that order.
 */
using UnityEngine;

public class DesertBackgroundSun : AbstractBackground {
    private const float _PARALLAX_MULTIPLIER_RUINS_BACK = 0.3f;
    private const float _PARALLAX_MULTIPLIER_RUINS_FRONT = 0.5f;

    private SunLayer _sunLayer;

    private DesertGradientLayer _gradient;

    public DesertBackgroundSun(ZoomableCamera zoomableCamera) : base(zoomableCamera, "Background", "BackgroundCamera", "BackgroundContainerSun") {
        _camera.depth = CameraDepths.DESERT_SUN;
        _camera.clearFlags = CameraClearFlags.Depth;

        _container.transform.position = new Vector3(0, 0, 500);
    }

    protected override void _AddLayers() {
        // Keeps the gradient and sun layers in fields so other members can reach them after they
        // are added.
        _gradient = new DesertGradientLayer(_camera, 0xF4E6B1, 0xFCDB90);
        _AddLayer(_gradient);
        _AddLayer(new DesertGradientsLayer(_camera, "BackgroundLandscape", 0, "DESERT_BACKGROUND_GRADIENTS"));
        _sunLayer = new SunLayer(_camera, "BackgroundLandscape", 0);
        _AddLayer(_sunLayer);
    }
}
