/// <summary>
/// Contract for objects driven by an explicit Update call, such as AbstractBackground.
/// </summary>
public interface IUpdatable
{
    void Update();
}
