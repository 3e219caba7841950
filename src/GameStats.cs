/*
 * Lifetime player statistics saved to and loaded from a string dictionary. It holds four counters
 * through DataModelInt, a best race time written in the invariant culture, and the used spell
 * names joined into one comma-separated string.
 */
using System.Collections.Generic;
using System.Globalization;

public class GameStats
{
    // Fields
    public DataModelInt bricksPlaced = new DataModelInt();
    public DataModelInt bubblesStabilized = new DataModelInt();
    public DataModelInt highestWaveNumber = new DataModelInt();
    public DataModelInt highestPuzzleScore = new DataModelInt();
    // A negative time means no race has been finished yet.
    public DataModelFloat fastestNormalRaceTime = new DataModelFloat(-1);
    public List<string> spellsUsed = new List<string>();

    // Methods
    public void Read(Dictionary<string, string> data)
    {
        this.bricksPlaced.Read(data, "bricksPlaced");
        this.bubblesStabilized.Read(data, "bubblesStabilized");
        this.highestWaveNumber.Read(data, "highestWaveNumber");
        this.highestPuzzleScore.Read(data, "highestPuzzleScore");

        string text;
        if (data.TryGetValue("fastestNormalRaceTime", out text))
        {
            // The invariant culture makes a saved 12.5 read back as 12.5 whatever the device
            // locale is.
            this.fastestNormalRaceTime.value = float.Parse(text, CultureInfo.InvariantCulture);
        }
        // An empty string is skipped, so an empty list does not come back as one empty name; a
        // missing key keeps the current list.
        if (data.TryGetValue("spellsUsed", out text) && text.Length > 0)
        {
            // Names must not contain commas: a saved "A,B" always splits into two entries.
            this.spellsUsed = new List<string>(text.Split(','));
        }
    }

    public void Write(Dictionary<string, string> data)
    {
        this.bricksPlaced.Write(data, "bricksPlaced");
        this.bubblesStabilized.Write(data, "bubblesStabilized");
        this.highestWaveNumber.Write(data, "highestWaveNumber");
        this.highestPuzzleScore.Write(data, "highestPuzzleScore");
        data["fastestNormalRaceTime"] = this.fastestNormalRaceTime.value.ToString(CultureInfo.InvariantCulture);
        data["spellsUsed"] = string.Join(",", this.spellsUsed);
    }
}
