using System;

public class PlayerLevelManager : Singleton<PlayerLevelManager>
{
    // Fields
    private const int _EXPERIENCE_STEP = 100;
    private const int _LEVELS_PER_NAME = 10;
    private const int _NAME_COUNT = 5;

    // Methods
    // Level n takes n * 100 experience to finish: 0 gives 1.0, 150 gives 2.25, 300 gives 3.0.
    public float GetLevelWithProgress(int experience)
    {
        int level = 1;
        int remaining = Math.Max(experience, 0);
        while (remaining >= level * _EXPERIENCE_STEP)
        {
            remaining -= level * _EXPERIENCE_STEP;
            level++;
        }
        return level + (float)remaining / (level * _EXPERIENCE_STEP);
    }

    // Every ten levels share a title: level 12 shows the text of LEVEL_NAME_2 followed by 12.
    public string GetLevelName(int level)
    {
        int range = Math.Clamp(level / _LEVELS_PER_NAME + 1, 1, _NAME_COUNT);
        return LanguageManager.Gets("LEVEL_NAME_" + range) + " " + level;
    }

    // 3 for the winner down to 0 for the last place, spread over the players in between.
    public static int GetExperienceCategory(int rank, int playerCount)
    {
        return Math.Clamp((playerCount - rank) * 3 / Math.Max(playerCount - 1, 1), 0, 3);
    }
}
