/*
 * Owns a new orthographic camera and fits its view to a vertical range given as top and bottom.
 */
using UnityEngine;

public class ZoomableCamera
{
    // Properties

    public Camera camera { get; private set; }

    // Constructor

    public ZoomableCamera()
    {
        this.camera = new GameObject("ZoomableCamera").AddComponent<Camera>();
        this.camera.orthographic = true;
    }

    // Methods

    public void SetVerticalBounds(float top, float bottom)
    {
        Vector3 position = this.camera.transform.position;
        // For example, top 10 and bottom -2 give a centre y of 4 and an orthographicSize of 6,
        // which is half the height, so the view spans -2 to 10.
        position.y = (top + bottom) / 2;
        this.camera.transform.position = position;
        this.camera.orthographicSize = (top - bottom) / 2;
    }
}
