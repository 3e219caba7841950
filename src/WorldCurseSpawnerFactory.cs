/*
 * Builds timed world curse spawners from wave levels, a time range and the seed held in the base
 * class, which Reset rerolls.
 */
using UnityEngine;

public class WorldCurseSpawnerFactory : AbstractWorldCurseSpawnerFactory
{
    // Fields

    private int _timeMin;
    private int _timeMax;

    // Constructor

    public WorldCurseSpawnerFactory(
        WorldCurseWaveDifficultyLevel[] curseWaveLevels,
        int timeMin,
        int timeMax,
        int seedMin = 0,
        int seedMax = 0)
        : base(curseWaveLevels, seedMin, seedMax)
    {
        this._curseWaveLevels = curseWaveLevels;
        this._timeMin = timeMin;
        this._timeMax = timeMax;
    }

    // Methods

    // Virtual
    public override AbstractWorldCurseSpawner CreateWorldCurseSpawner()
    {
        // The time bounds are passed on unchanged. The seed is whatever the last Reset or setter
        // left, or 0 if neither has run.
        WorldCurseSpawner worldCurseSpawner = new WorldCurseSpawner(
            this._curseWaveLevels, 
            this._timeMin, 
            this._timeMax, 
            this.seed);

        return worldCurseSpawner;
    }
}
