/*
 * Background layer placed on the Unity layer whose name is given, looked up with
 * LayerMask.NameToLayer.
 */
using UnityEngine;

public class DesertGradientsLayer : AbstractBackgroundLayer
{
    // Constructor

    public DesertGradientsLayer(Camera camera, string layerName, int order, string resourceName)
        : base(LayerMask.NameToLayer(layerName))
    {
    }
}
