public static class InjectionUtil
{
    // Methods

    // The owner is a LocalGameController; its game-play controller is the one injected.
    public static void Inject(object owner, object target)
    {
        ILocalGameInjectable injectable = target as ILocalGameInjectable;
        LocalGameController gameController = owner as LocalGameController;
        if (injectable != null && gameController != null)
        {
            injectable.SetLocalGamePlayController(gameController.localGamePlayController);
        }
    }
}
