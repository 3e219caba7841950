using UnityEngine;

public abstract class AbstractBackgroundLayer
{
    // Properties

    public Camera camera { get; private set; }
    public GameObject gameObject { get; private set; }

    // Constructor

    // A null gameObject gives a blank placeholder named after the layer class.
    public AbstractBackgroundLayer(Camera camera, int layer, GameObject gameObject = null)
    {
        this.camera = camera;
        this.gameObject = gameObject != null ? gameObject : new GameObject(this.GetType().Name);
        this.gameObject.SetLayerRecursively(layer, WBTools.LayerType.ANY);
    }
}
