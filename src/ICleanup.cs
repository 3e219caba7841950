/// <summary>
/// Contract for objects that expose a Cleanup method.
/// </summary>
public interface ICleanup
{
    void Cleanup();
}
