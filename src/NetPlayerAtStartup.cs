public class NetPlayerAtStartup
{
    // Fields
    public readonly string id;
    public readonly NetPlayer netPlayer;
    public readonly string username;
    public readonly ulong steamId;
    public readonly int eloScore;
    public readonly int wizardId;
    public readonly int level;

    // Constructor
    public NetPlayerAtStartup(string id, NetPlayer netPlayer, string username, ulong steamId, int eloScore, int wizardId, int level)
    {
        this.id = id;
        this.netPlayer = netPlayer;
        this.username = username;
        this.steamId = steamId;
        this.eloScore = eloScore;
        this.wizardId = wizardId;
        this.level = level;
    }
}
