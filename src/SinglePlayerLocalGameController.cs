/// <summary>
/// Registers a single-player "BASK" state controller when none is already registered or given as a
/// custom controller. It also routes that controller's finish event to the game-finished handler.
/// Cleanup detaches that handler before the base cleanup runs.
/// </summary>
public class SinglePlayerLocalGameController : LocalGameController {

    private SinglePlayerBaskController _singlePlayerBaskController = null;

    public SinglePlayerLocalGameController(string id, string gameType = "SINGLE_PLAYER") : base(id, gameType) {}

    protected override void _CreateSubControllers() {
        // Skips creation when "BASK" is already registered or present in customStateControllers.
        if (!HasStateController("BASK") &&
            (customStateControllers == null || !customStateControllers.ContainsKey("BASK"))) {
            
            _singlePlayerBaskController = new SinglePlayerBaskController(true, false, true);
            _singlePlayerBaskController.baskFinished += _HandleGameFinished;
            InjectionUtil.Inject(this, _singlePlayerBaskController);
            AddStateController("BASK", _singlePlayerBaskController);
        }
        
        base._CreateSubControllers();
    }

    protected override void _Cleanup() {
        // Stays null when creation was skipped, since only _CreateSubControllers sets it.
        if (_singlePlayerBaskController != null) {
            _singlePlayerBaskController.baskFinished -= _HandleGameFinished;
        }
        
        base._Cleanup();
    }

    protected override void _InitPlayerStats(int numPlayers) {
        base._InitPlayerStats(numPlayers);
    }
}
