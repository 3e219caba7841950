/*
 * Builds brick-count curse spawners from the inherited wave levels and the current seed.
 */
using UnityEngine;

public class BrickCountWorldCurseSpawnerFactory : AbstractWorldCurseSpawnerFactory
{
    // Constructor

	public BrickCountWorldCurseSpawnerFactory(
        WorldCurseWaveDifficultyLevel[] curseWaveLevels, 
        int seedMin = 0,
        int seedMax = 0)
        : base(curseWaveLevels, seedMin, seedMax)
    {}

    // Methods

    // Virtual
    public override AbstractWorldCurseSpawner CreateWorldCurseSpawner()
    {
        // The seed is read at creation time, so a later Reset only affects spawners made after it.
        BrickCountWorldCurseSpawner brickCountWorldCurseSpawner = new BrickCountWorldCurseSpawner(this._curseWaveLevels, this.seed);

        return brickCountWorldCurseSpawner;
    }
}
