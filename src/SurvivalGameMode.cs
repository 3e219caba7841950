/// <summary>
/// Game mode that only adds two public counts, lives and brickLimit, to AbstractGameMode.
/// </summary>
public class SurvivalGameMode : AbstractGameMode
{
    // Fields

    public int lives;
    public int brickLimit;
}
