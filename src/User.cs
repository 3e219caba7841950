/*
 * Player record that starts as "Player" with new GameStats and is overwritten from a string
 * dictionary by Read.
 */
using System.Collections.Generic;

public class User : IUser
{
    // Fields
    public string username { get; private set; }
    public GameStats gameStats { get; private set; }

    // Constructor
    public User()
    {
        this.username = "Player";
        this.gameStats = new GameStats();
    }

    // Methods
    public void Read(Dictionary<string, string> data)
    {
        string text;
        // Without a username key the current name stays; the stats are read from the same
        // dictionary either way.
        if (data.TryGetValue("username", out text))
        {
            this.username = text;
        }
        this.gameStats.Read(data);
    }
}
