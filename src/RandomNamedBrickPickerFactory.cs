/// <summary>
/// Holds brick names, a seed and a brick limit, all fixed at construction; it has no behaviour of
/// its own.
/// </summary>
public class RandomNamedBrickPickerFactory
{
    // Properties

    public string[] brickNames { get; private set; }
    public int seed { get; private set; }
    public int brickLimit { get; private set; }

    // Constructor

    public RandomNamedBrickPickerFactory(string[] brickNames, int seed, int brickLimit)
    {
        this.brickNames = brickNames;
        this.seed = seed;
        this.brickLimit = brickLimit;
    }
}
