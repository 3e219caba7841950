using UnityEngine;

public class SunLayer : AbstractBackgroundLayer
{
    // Properties

    public int order { get; private set; }

    // Constructor

    public SunLayer(Camera camera, string layerName, int order)
        : base(camera, LayerMask.NameToLayer(layerName))
    {
        this.order = order;
    }
}
