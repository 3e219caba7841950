/// <summary>
/// Flow controller holding a cup match's type, target score and game type, all fixed when it is
/// created.
/// </summary>
public class CupMatchFlowController : AbstractGameTypeFlowController
{
    // Properties

    public string type { get; private set; }
    public int targetScore { get; private set; }
    public string gameType { get; private set; }

    // Constructor

    public CupMatchFlowController(string type, int targetScore, string gameType)
    {
        this.type = type;
        this.targetScore = targetScore;
        this.gameType = gameType;
    }
}
