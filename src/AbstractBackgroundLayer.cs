using UnityEngine;

public abstract class AbstractBackgroundLayer
{
    // Properties

    public GameObject gameObject { get; private set; }

    // Constructor

    // The art is a blank placeholder named after the layer class.
    public AbstractBackgroundLayer(int layer)
    {
        this.gameObject = new GameObject(this.GetType().Name);
        this.gameObject.layer = layer;
    }
}
