/// <summary>
/// Survival mode with endless wave mode.
/// </summary>
public class EndlessSurvivalGameModeFactory : AbstractSinglePlayerGameModeFactory {
	//****************************************
	// Public Methods
	//****************************************

	public EndlessSurvivalGameModeFactory(int livesIn) {
		// Kept so that each game mode built later gets the same starting lives.
		this._lives = livesIn;

		this.ambientAudio = new [] {
			"AMBIENCE_GHOSTS"
		};

		// The five layer types are passed to one BackgroundsFactory in this order.
		this.backgroundFactory = new BackgroundsFactory(
			typeof(SurvivalBackground),
			typeof(WinnerHighlightBackground),
			typeof(SurvivalForeground),
			typeof(MistForeground),
			typeof(LoserHighlightBackground)
			);

		this.roofResourceName = "ROOF_02";
		this.floorFactory = new FloorFactory("FLOOR_LWS", 12.5f);
		this.worldId = 1;
	}

	//****************************************
	// Protected and Private
	//****************************************

	protected override AbstractGameMode _CreateGameMode() {
		// Each call builds a fresh EndlessSurvivalGameMode and sets its lives from the
		// constructor's value.
		return new EndlessSurvivalGameMode() {
			lives = this._lives,
		};
	}

	/// <summary>
	/// Written only by the constructor and read only by _CreateGameMode.
	/// </summary>
	private int _lives;
}
