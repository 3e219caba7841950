public static class InjectionUtil
{
    // Methods

    // The owner is a LocalGameController or the LocalGamePlayController itself.
    public static void Inject(object owner, object target)
    {
        ILocalGameInjectable injectable = target as ILocalGameInjectable;
        LocalGamePlayController controller = owner as LocalGamePlayController;
        LocalGameController gameController = owner as LocalGameController;
        if (controller == null && gameController != null)
        {
            controller = gameController.localGamePlayController;
        }
        if (injectable != null && controller != null)
        {
            injectable.SetLocalGamePlayController(controller);
        }
    }
}
