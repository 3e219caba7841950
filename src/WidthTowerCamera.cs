/*
 * Sizes the view to fit the widest tower. The view height is derived from the needed width and the
 * camera aspect, and the bottom stays at minBottom. SetGameModel fetches WIDEST_TOWER, throws if
 * it is absent, and then updates at once.
 */
using System;
using UnityEngine;

public class WidthTowerCamera : AbstractTowerCamera
{
    // Constants

    private const float _MIN_WIDTH = 10;
    private const float _MIN_HEIGHT = 40;
    private const float _HORIZONTAL_MARGIN = 2;

    // Fields

    DataModelFloat _widestTowerModel;

    // Constructor

    public WidthTowerCamera()
    {}

    // Methods

    protected override void _Init()
    {
        this._UpdateTopAndBottom();
    }

    // Virtual
    public override void Update()
    {
        float bottom = this.minBottom;
        // The needed width adds a margin of 2 to the widest tower and never goes below 10.
        float top = this._CalculateTopFromWidth(Mathf.Max(_MIN_WIDTH, this._widestTowerModel.value + _HORIZONTAL_MARGIN), this.minBottom);

        this._UpdateCamera(top, bottom);
    }

    public override void SetGameModel(GameModel gameModel)
    {
        if (gameModel.ContainsDataModel("WIDEST_TOWER"))
        {
            this._widestTowerModel = gameModel.GetDataModel<DataModelFloat>("WIDEST_TOWER");
        }
        else
        {
            throw new Exception("GameModel does not contain data model with id WIDEST_TOWER");
        }

        this.Update();
    }

    protected override void _UpdateTopAndBottom()
    {
        this.bottom = this.minBottom;
        this.top = this._CalculateTopFromWidth(_MIN_WIDTH, this.bottom);

        this._zoomableCamera.SetVerticalBounds(this.top, this.bottom);
    }

    private float _CalculateTopFromWidth(float widthIn, float bottomIn)
    {
        // Height is width divided by aspect, but at least 40. Width 30 at aspect 0.5 gives 60,
        // while at aspect 1.78 it gives about 16.9, which is raised to 40.
        return bottomIn + Mathf.Max(Mathf.Abs(widthIn / this._zoomableCamera.camera.aspect), _MIN_HEIGHT);
    }
}
