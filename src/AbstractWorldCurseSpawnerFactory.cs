/*
 * Holds curse wave levels and a seed range for subclasses that build world curse spawners. Reset
 * rerolls the seed that each spawner created afterwards receives.
 */
using System;
using UnityEngine;

public class AbstractWorldCurseSpawnerFactory : IResettable, ISeedable
{
    // Fields

    private int _seedMin;
    private int _seedMax;

    protected WorldCurseWaveDifficultyLevel[] _curseWaveLevels;

    // Constructor

    public AbstractWorldCurseSpawnerFactory(WorldCurseWaveDifficultyLevel[] curseWaveLevels, int seedMin, int seedMax)
    {
        this._curseWaveLevels = curseWaveLevels;
        this._seedMin = seedMin;
        this._seedMax = seedMax;
    }

    // Properties

    public int seed
    {
        get; set;
    }

    // Methods

    public virtual AbstractWorldCurseSpawner CreateWorldCurseSpawner()
    {
        return null;
    }

    public void Reset()
    {
        // Integer Random.Range excludes the maximum and returns the minimum when both bounds are
        // equal, so the defaults of 0 and 0 always give 0.
        this.seed = UnityEngine.Random.Range(this._seedMin, this._seedMax);
    }
}
