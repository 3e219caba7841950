/// <summary>
/// Subclass of AbstractGameTypeFlowController that adds no members of its own.
/// </summary>
public class SingleOnlineMatchFlowController : AbstractGameTypeFlowController
{
}
