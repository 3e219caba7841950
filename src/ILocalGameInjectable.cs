/// <summary>
/// Lets an object be given the LocalGamePlayController through a setter.
/// </summary>
public interface ILocalGameInjectable
{
    void SetLocalGamePlayController(LocalGamePlayController localGamePlayController);
}
