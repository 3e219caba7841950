/// <summary>
/// Holds a player's details as taken at game start, readable after the player leaves; netPlayer
/// gives the live object only while NetPlayer.players still contains it.
/// </summary>
public class NetPlayerAtStartup
{
    // Fields
    public readonly string id;
    /// <summary>
    /// Held even after the player leaves; read it through netPlayer, which checks the list on each
    /// read.
    /// </summary>
    private readonly NetPlayer _netPlayer;
    public readonly string username;
    public readonly ulong steamId;
    public readonly int eloScore;
    public readonly int wizardId;
    public readonly int level;

    // Null once the player has left, as the engine gives for a destroyed object.
    public NetPlayer netPlayer
    {
        get { return NetPlayer.players.Contains(this._netPlayer) ? this._netPlayer : null; }
    }

    // Constructor
    public NetPlayerAtStartup(string id, NetPlayer netPlayer, string username, ulong steamId, int eloScore, int wizardId, int level)
    {
        this.id = id;
        this._netPlayer = netPlayer;
        this.username = username;
        this.steamId = steamId;
        this.eloScore = eloScore;
        this.wizardId = wizardId;
        this.level = level;
    }
}
