/*
 * Base for a layer that follows the game camera. The constructor builds a MirrorCamera from the
 * zoomable camera's camera, using the given layer and camera names. It then makes an empty
 * container on the mirror camera's layer and calls the subclass's _AddLayers, which hands each
 * layer to _AddLayer. Update forwards to the MirrorCamera.
 */
using UnityEngine;

public abstract class AbstractBackground : IUpdatable
{
    // Fields

    private MirrorCamera _mirrorCamera;
    protected Camera _camera;
    protected GameObject _container;

    // Constructor

    public AbstractBackground(ZoomableCamera zoomableCamera, string layerName, string cameraName, string containerName)
    {
        this._mirrorCamera = new MirrorCamera(zoomableCamera.camera, layerName, cameraName);
        this._camera = this._mirrorCamera.camera;
        this._container = new GameObject(containerName);
        this._container.layer = this._mirrorCamera.layer;

        // Subclasses set up camera depth and container position after this returns.
        this._AddLayers();
    }

    // Methods

    public void Update()
    {
        this._mirrorCamera.Update();
    }

    protected abstract void _AddLayers();

    protected void _AddLayer(AbstractBackgroundLayer layer)
    {
        // Only the parent changes; the one-argument SetParent keeps the layer's world position.
        layer.gameObject.transform.SetParent(this._container.transform);
    }
}
