/*
 * Keeps a player's saved settings and statistics and converts them to and from a flat string
 * dictionary. The constructor sets the defaults: explanations on, one keyboard binding per action,
 * and an empty GamePlayStats for every mode and difficulty pair. Read then overwrites only the
 * keys that are present, and Write emits those same keys, so writing and then reading restores the
 * state.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public class PlayerStats
{
    // Fields
    public static readonly string[] gameModes = { "RACE", "SURVIVAL", "PUZZLE" };
    public static readonly string[] difficulties = { "EASY", "NORMAL", "PRO" };

    private static readonly string[] _ACTIONS = { "LEFT", "RIGHT", "UP", "DOWN", "CONTINUE", "BACK", "ROTATE_RIGHT", "NUDGE_LEFT", "NUDGE_RIGHT", "ACTIVATE_SPELL", "ACTIVATE_SPELL_DARK", "PLAYER_OVERVIEW" };
    /// <summary>
    /// Paired with _ACTIONS by index, so both arrays must keep the same length and order; for
    /// example UP binds to UpArrow and CONTINUE to Return.
    /// </summary>
    private static readonly KeyCode[] _KEYS = { KeyCode.LeftArrow, KeyCode.RightArrow, KeyCode.UpArrow, KeyCode.DownArrow, KeyCode.Return, KeyCode.Escape, KeyCode.X, KeyCode.A, KeyCode.D, KeyCode.Space, KeyCode.LeftShift, KeyCode.Tab };

    private Dictionary<string, GamePlayStats> _gamePlayStats = new Dictionary<string, GamePlayStats>();

    public List<KeybindingItemSelectModel> keyMapping = new List<KeybindingItemSelectModel>();
    public GamePlayStats cupPlayStats = new GamePlayStats();
    public bool explanationsEnabled { get; set; }
    public float timePlayed { get; set; }

    // Constructor
    public PlayerStats()
    {
        this.explanationsEnabled = true;
        for (int i = 0; i < _ACTIONS.Length; i++)
        {
            this.keyMapping.Add(new KeybindingItemSelectModel(_ACTIONS[i], "KEYBINDING_" + _ACTIONS[i], "KEYBOARD", _KEYS[i]));
        }
        foreach (string mode in gameModes)
        {
            foreach (string difficulty in difficulties)
            {
                // Keys look like RACE_EASY, giving nine entries from three modes times three
                // difficulties.
                this._gamePlayStats[mode + "_" + difficulty] = new GamePlayStats();
            }
        }
    }

    // Methods
    public GamePlayStats GetGamePlayStats(string mode, string difficulty)
    {
        GamePlayStats stats;
        // An unknown mode or difficulty leaves stats null.
        this._gamePlayStats.TryGetValue(mode + "_" + difficulty, out stats);
        return stats;
    }

    public void Read(Dictionary<string, string> data)
    {
        string text;
        if (data.TryGetValue("explanationsEnabled", out text))
        {
            // The Parse calls throw on malformed text, so one bad value stops the rest of Read.
            this.explanationsEnabled = bool.Parse(text);
        }
        if (data.TryGetValue("timePlayed", out text))
        {
            // The invariant culture matches Write, so a decimal point reads back the same under
            // any locale.
            this.timePlayed = float.Parse(text, CultureInfo.InvariantCulture);
        }
        foreach (KeybindingItemSelectModel model in this.keyMapping)
        {
            if (data.TryGetValue("key." + model.id, out text))
            {
                // The stored text is the KeyCode name that Write produced, and Enum.Parse turns it
                // back into the key.
                model.inputId = (KeyCode)Enum.Parse(typeof(KeyCode), text);
            }
        }
        this.cupPlayStats.Read(data, "CUP.");
        foreach (KeyValuePair<string, GamePlayStats> pair in this._gamePlayStats)
        {
            // Each stats object reads keys under its own prefix, such as RACE_EASY. or CUP., so
            // entries never collide.
            pair.Value.Read(data, pair.Key + ".");
        }
    }

    public void Write(Dictionary<string, string> data)
    {
        data["explanationsEnabled"] = this.explanationsEnabled.ToString();
        data["timePlayed"] = this.timePlayed.ToString(CultureInfo.InvariantCulture);
        foreach (KeybindingItemSelectModel model in this.keyMapping)
        {
            data["key." + model.id] = model.inputId.ToString();
        }
        this.cupPlayStats.Write(data, "CUP.");
        foreach (KeyValuePair<string, GamePlayStats> pair in this._gamePlayStats)
        {
            pair.Value.Write(data, pair.Key + ".");
        }
    }
}
