/// <summary>
/// Game mode that carries a public lives count.
/// </summary>
public class EndlessSurvivalGameMode : AbstractGameMode
{
    // Fields

    public int lives;
}
