/*
 * Base for cameras that ease a zoomable camera's vertical bounds toward targets that subclasses
 * compute in Update. SetZoomableCamera must come first, because it stores the camera and then runs
 * the subclass _Init hook. A later SetMinBottom resets the bounds through _UpdateTopAndBottom,
 * which subclasses apply straight to that camera. An optional offset model is subtracted only from
 * the bounds sent to the camera, never from the stored top and bottom.
 */
using UnityEngine;

public abstract class AbstractTowerCamera : IUpdatable
{
    // Constants

    protected const float _TOP_MARGIN = 6;
    private const float _LERP_FACTOR = 5;

    // Fields

    protected ZoomableCamera _zoomableCamera;
    private DataModelFloat _cameraOffsetModel;
    private float _minBottomOffset;

    // Properties

    public float top
    {
        get; protected set;
    }

    public float bottom
    {
        get; protected set;
    }

    public float minBottom
    {
        get; private set;
    }

    // Constructor

    public AbstractTowerCamera()
    {
        this.minBottom = 0;
    }

    // Methods

    protected virtual void _Init()
    {}

    public virtual void Update()
    {}

    public void SetZoomableCamera(ZoomableCamera value)
    {
        this._zoomableCamera = value;

        this._Init();
    }

    public virtual void SetGameModel(GameModel gameModel)
    {}

    public void SetMinBottom(float value)
    {
        this.minBottom = value;

        this._UpdateTopAndBottom();
    }

    public float GetYPosition()
    {
        return this._zoomableCamera.camera.transform.position.y;
    }

    public void SetCameraOffset(DataModelFloat value)
    {
        this._cameraOffsetModel = value;

        this._UpdateCamera(this.top, this.bottom);
    }

    /// <summary>
    /// Each call closes Time.deltaTime * 5 of the remaining gap, about 8% per frame at 60 fps.
    /// Mathf.Lerp clamps that factor at 1, so a frame longer than 0.2 s jumps straight to the
    /// target.
    /// </summary>
    protected void _UpdateCamera(float targetTop, float targetBottom)
    {
        this.top = Mathf.Lerp(this.top, targetTop, Time.deltaTime * _LERP_FACTOR);
        this.bottom = Mathf.Lerp(this.bottom, targetBottom, Time.deltaTime * _LERP_FACTOR);

        float top = this.top;
        float bottom = this.bottom;
        if (this._cameraOffsetModel != null)
        {
            top -= this._cameraOffsetModel.value;
            bottom -= this._cameraOffsetModel.value;
        }

        this._zoomableCamera.SetVerticalBounds(top, bottom);
    }

    protected virtual void _UpdateTopAndBottom()
	{}
}
