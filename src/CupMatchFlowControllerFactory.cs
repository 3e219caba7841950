/*
 * Creates cup match flow controllers that carry a fixed type and target score, which defaults to
 * 3. The game type is supplied on each call.
 */
using UnityEngine;

public class CupMatchFlowControllerFactory : AbstractGameTypeFlowFactory
{
    // Properties

    public int targetScore
    {
        get; private set;
    }

    public string type
    {
        get; private set;
    }

    // Constructor

    public CupMatchFlowControllerFactory(string typeIn, int targetScoreIn = 3)
    {
        this.targetScore = targetScoreIn;
        this.type = typeIn;
    }

    // Methods

    // Virtual
    public override AbstractGameTypeFlowController CreateController(string gameType)
    {
        return new CupMatchFlowController(this.type, this.targetScore, gameType);
    }
}
