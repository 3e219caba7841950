public static class InjectionUtil
{
    // Methods

    // The owner is a LocalGameController or the LocalGamePlayController itself.
    public static void Inject(object owner, object target)
    {
        ILocalGameInjectable injectable = target as ILocalGameInjectable;
        LocalGameController gameController = owner as LocalGameController;
        LocalGamePlayController controller = gameController != null ? gameController.localGamePlayController : owner as LocalGamePlayController;
        if (injectable != null && controller != null)
        {
            injectable.SetLocalGamePlayController(controller);
        }
    }
}
