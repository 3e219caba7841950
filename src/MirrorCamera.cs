/*
 * Creates a second camera on its own GameObject that renders only one named layer and follows a
 * source camera. The constructor copies the source's clear flags, projection and far clip plane
 * once, then syncs position and orthographic size. Update must be called every frame to keep
 * following the source. Either axis can be frozen, in which case the mirror keeps its own
 * coordinate on that axis.
 */
using UnityEngine;

public class MirrorCamera : IUpdatable
{
    // Fields

    private Camera _sourceCamera;
    private GameObject _cameraObject;
    public readonly int layer;
    public bool ignoreXPos;
    public bool ignoreYPos;

	// Properties

	public string name
    {
        get { return this._cameraObject.name; }
        set { this._cameraObject.name = value; }
    }

    public Camera camera
    {
        get; private set;
    }

    public float depth
    {
        get
        {
            return this.camera.depth;
        }
        set
        {
            this.camera.depth = value;
        }
    }

    public Vector3 localPosition
    {
        get
        {
            return this._cameraObject.transform.localPosition;
        }
        set
        {
            this._cameraObject.transform.localPosition = value;
        }
    }

    // Constructor

	public MirrorCamera(Camera sourceCamera, string layerName, string nameIn = "MirrorCamera", bool ignoreXPosIn = false, bool ignoreYPosIn = false)
	{
		this.layer = LayerMask.NameToLayer(layerName);
		this._sourceCamera = sourceCamera;

		this._cameraObject = new GameObject();
		this._cameraObject.name = nameIn;
        this._cameraObject.SetLayerRecursively(this.layer, WBTools.LayerType.ANY);
        this.camera = this._cameraObject.AddComponent<Camera>();
        this.camera.clearFlags = this._sourceCamera.clearFlags;
        this.camera.orthographic = this._sourceCamera.orthographic;
        this.camera.farClipPlane = this._sourceCamera.farClipPlane;
		// The culling mask holds only this layer's bit, so layer 8 gives mask 256.
		this.camera.cullingMask = 1 << this.layer;

        this.ignoreXPos = ignoreXPosIn;
        this.ignoreYPos = ignoreYPosIn;

        this._Update();
    }

    // Methods

    public void SetParent(GameObject gameObject)
    {
        this._cameraObject.transform.parent = gameObject.transform;
    }

    public void Update()
    {
        this._Update();
    }

    private void _Update()
    {
        Vector3 position = this._sourceCamera.transform.position;
        if (this.ignoreXPos)
        {
            // Keeping the mirror's own x means a frozen axis holds whatever position it already
            // has, including one set through localPosition.
            position.x = this.camera.transform.position.x;
        }
        if (this.ignoreYPos)
        {
            position.y = this.camera.transform.position.y;
        }
        this.camera.transform.position = position;
        // Size is copied on every sync, so zooming the source also zooms the mirror.
        this.camera.orthographicSize = this._sourceCamera.orthographicSize;
    }
}
