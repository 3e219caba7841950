/// <summary>
/// Contract for objects whose seed can be read and set.
/// </summary>
public interface ISeedable
{
    int seed { get; set; }
}
