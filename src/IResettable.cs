/// <summary>
/// Contract for objects that expose a Reset method.
/// </summary>
public interface IResettable
{
    void Reset();
}
