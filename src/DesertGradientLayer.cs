/*
 * Background layer placed on the layer of the given camera's object.
 */
using UnityEngine;

public class DesertGradientLayer : AbstractBackgroundLayer
{
    // Constructor

    public DesertGradientLayer(Camera camera, int topColor, int bottomColor)
        : base(camera.gameObject.layer)
    {
    }
}
