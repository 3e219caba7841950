/*
 * Follows a single tower height from the game model, leaving room above it for brick spawning and
 * capping the view at 30 units tall. SetGameModel must supply TOWER_HEIGHT before Update runs.
 * Unlike the other tower cameras, it does not call Update itself.
 */
using System;
using UnityEngine;

public class TowerCamera : AbstractTowerCamera
{
    // Constants

    protected const float _MAX_CAMERA_HEIGHT = 30;

    // Fields

    private TowerHeightModel _towerHeightModel;
    private float _minTargetY;
    private float _brickSpawnOffset;

    // Constructor

    public TowerCamera(float minTargetYIn = 9)
    {
        this._minTargetY = minTargetYIn;
        this._brickSpawnOffset = Settings.game.brickSpawnOffset;
    }

    // Methods

    protected override void _Init()
    {
        this._UpdateTopAndBottom();
    }

    public override void Update()
    {
        // minBottom is negated here, so a minBottom of 2 puts the bottom at -2.
        float targetBottom = -this.minBottom;
        // The top follows the tower but never drops below _minTargetY, then adds the spawn offset
        // and a margin of 6. Height 20 with offset 4 gives 30, and with minBottom 0 that height of
        // 30 stays within the cap.
        float targetTop = Mathf.Max(this._towerHeightModel.value, this._minTargetY) + this._brickSpawnOffset + _TOP_MARGIN;

        float height = targetTop - targetBottom;
        if (height > _MAX_CAMERA_HEIGHT)
        {
            targetBottom = targetTop - _MAX_CAMERA_HEIGHT;
        }

        this._UpdateCamera(targetTop, targetBottom);
    }

    public override void SetGameModel(GameModel gameModel)
    {
        if (gameModel.ContainsDataModel("TOWER_HEIGHT"))
        {
            this._towerHeightModel = gameModel.GetDataModel<TowerHeightModel>("TOWER_HEIGHT");
        }
        else
        {
            throw new Exception("GameModel does not contain data model with id TOWER_HEIGHT");
        }
    }

    protected override void _UpdateTopAndBottom()
    {
        this.bottom = -this.minBottom;
        this.top = this._minTargetY + _TOP_MARGIN;

        this._zoomableCamera.SetVerticalBounds(this.top, this.bottom);
    }
}
