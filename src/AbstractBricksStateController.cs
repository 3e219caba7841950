/// <summary>
/// Plays one of seven menu select sounds at random; integer Random.Range(1, 8) excludes 8, giving
/// SFX_MENU_SELECT_01 to SFX_MENU_SELECT_07.
/// </summary>
public abstract class AbstractBricksStateController
{
    // Methods

    public static void PlayMenuSelectSound()
    {
        MonoBehaviourSingleton<AudioManager>.instance.PlaySfx("SFX_MENU_SELECT_0" + UnityEngine.Random.Range(1, 8));
    }
}
