/// <summary>
/// A user with a username and the GameStats that LeaderboardManager reads.
/// </summary>
public interface IUser
{
    string username { get; }
    GameStats gameStats { get; }
}
