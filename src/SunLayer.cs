/*
 * Passes the index of the named layer to the base class; LayerMask.NameToLayer returns -1 for an
 * unknown name.
 */
using UnityEngine;

public class SunLayer : AbstractBackgroundLayer
{
    // Constructor

    public SunLayer(Camera camera, string layerName, int order)
        : base(LayerMask.NameToLayer(layerName))
    {
    }
}
