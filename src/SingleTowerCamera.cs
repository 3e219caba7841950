/*
 * Frames the span between the lowest and the highest tower, reading both values from the game
 * model. The view is kept at least _minCameraHeight tall and never starts below minBottom.
 * SetGameModel must run before Update, because it fetches both models and throws if either is
 * missing. _Init places the view at minBottom with the minimum height before any tower data
 * exists.
 */
using System;
using UnityEngine;

public class SingleTowerCamera : AbstractTowerCamera
{
    // Constants

    private const float _BOTTOM_MARGIN = 10;

    // Fields

    private DataModelFloat _lowestTowerModel;
    private DataModelFloat _highestTowerModel;
    private float _minCameraHeight;
    private float _maxTowerInScreen;

    // Constructor

    public SingleTowerCamera(float minCameraHeight = 41.53846f)
    {
        this._minCameraHeight = minCameraHeight;
        this._maxTowerInScreen = Settings.game.maxTowerInScreen;
    }

    protected override void _Init()
    {
        this._UpdateTopAndBottom();
    }

    // Virtual
    public override void Update()
    {
        // The top sits above the highest tower by the minimum view height minus the screen
        // allowance, then is raised to at least minBottom plus that height. For example, highest
        // 20, height 40 and allowance 30 give 30, which is raised to 40 when minBottom is 0.
        float targetTop = this._highestTowerModel.value + (this._minCameraHeight - this._maxTowerInScreen);
		targetTop = Mathf.Max(targetTop, this.minBottom + this._minCameraHeight);

        // Leaves 10 units below the lowest tower, but never goes under minBottom.
        float targetBottom = Mathf.Max(this._lowestTowerModel.value - _BOTTOM_MARGIN, this.minBottom);

        // The bottom becomes the lower of the tower-based bottom and top minus the minimum height.
        // With top 40, height 40 and a tower-based bottom of 5, the bottom is 0.
        float lowestBottomCompatibleWithTargetTop = targetTop - this._minCameraHeight;
        if (targetBottom < lowestBottomCompatibleWithTargetTop)
        {
            lowestBottomCompatibleWithTargetTop = targetBottom;
        }

        if (targetTop - lowestBottomCompatibleWithTargetTop < this._minCameraHeight)
        {
            targetTop = lowestBottomCompatibleWithTargetTop + this._minCameraHeight;
        }

        this._UpdateCamera(targetTop, lowestBottomCompatibleWithTargetTop);
    }

    public override void SetGameModel(GameModel gameModel)
    {
        if (gameModel.ContainsDataModel("LOWEST_TOWER"))
        {
            this._lowestTowerModel = gameModel.GetDataModel<DataModelFloat>("LOWEST_TOWER");
        }
        else
        {
            throw new Exception("GameModel does not contain data model with id LOWEST_TOWER");
        }

        if (gameModel.ContainsDataModel("HIGHEST_TOWER"))
        {
            this._highestTowerModel = gameModel.GetDataModel<DataModelFloat>("HIGHEST_TOWER");
        }
        else
        {
            throw new Exception("GameModel does not contain data model with id HIGHEST_TOWER");
        }

        this.Update();
    }

    protected override void _UpdateTopAndBottom()
    {
        this.bottom = this.minBottom;
        this.top = this.bottom + this._minCameraHeight;

        this._zoomableCamera.SetVerticalBounds(this.top, this.bottom);
    }
}
