/// <summary>
/// Returns a local single-match controller only for the game type "MULTIPLAYER_LOCAL". Any other
/// value, including null, gets the online controller.
/// </summary>
public class SingleMatchFlowFactory : AbstractGameTypeFlowFactory
{
    // Constructor

    public SingleMatchFlowFactory() { }
    // Methods

    // Virtual
    public override AbstractGameTypeFlowController CreateController(string gameType)
    {
		if(gameType == "MULTIPLAYER_LOCAL")
		{
			return new SingleLocalMatchFlowController();
		}
		else
		{
			return new SingleOnlineMatchFlowController();
		}
    }
}
