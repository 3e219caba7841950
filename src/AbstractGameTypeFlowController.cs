/// <summary>
/// Empty base type for game flow controllers such as CupMatchFlowController.
/// </summary>
public abstract class AbstractGameTypeFlowController
{
}
