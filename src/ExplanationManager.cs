using System;
using System.Collections.Generic;

/// <summary>
/// The explanations of the Explanation ids. A multiplayer explanation is its mode's page with one
/// difficulty: easy shows the light spells only, normal and pro add the dark spells. A single-player
/// explanation has its own texts and no difficulty.
/// </summary>
public class ExplanationManager : Singleton<ExplanationManager>
{
    // Fields

    private static readonly string[] _MODES = new string[] { "RACE", "PUZZLE", "SURVIVAL" };
    private const string _LIGHT_SPELLS = "EXPLANATION_SPELLS_LIGHT";
    private const string _DARK_SPELLS = "EXPLANATION_SPELLS_DARK";

    public bool explanationsEnabled { get; set; }

    // Constructor

    public ExplanationManager()
    {
        this.explanationsEnabled = Singleton<SaveDataManager>.instance.GetSaveModel<PlayerStats>("PS").explanationsEnabled;
    }

    // Methods

    public ExplanationStruct GetExplanation(string id)
    {
        foreach (string mode in _MODES)
        {
            if (id == "SINGLE_PLAYER_" + mode + "_01")
            {
                return new ExplanationStruct("EXPLANATION_" + id + "_TITLE", "EXPLANATION_" + id + "_SUBTITLE", "EXPLANATION_IMAGE_" + mode, false);
            }

            foreach (string difficulty in PlayerStats.difficulties)
            {
                if (id == "MULTIPLAYER_" + mode + "_" + difficulty)
                {
                    return new ExplanationStruct("EXPLANATION_" + mode + "_TITLE", "EXPLANATION_" + mode + "_SUBTITLE", "EXPLANATION_IMAGE_" + mode, true, difficulty, "EXPLANATION_" + mode + "_" + difficulty + "_SUBTITLE", _LIGHT_SPELLS, difficulty == "EASY" ? null : _DARK_SPELLS);
                }
            }
        }

        throw new ArgumentException("Unknown explanation id " + id);
    }

    public List<ExplanationOverviewModel> GetOverviewExplanations()
    {
        List<ExplanationOverviewModel> models = new List<ExplanationOverviewModel>();

        foreach (string mode in _MODES)
        {
            string prefix = "EXPLANATION_" + mode;
            models.Add(new ExplanationOverviewModel(prefix + "_TITLE", prefix + "_SUBTITLE", "EXPLANATION_IMAGE_" + mode, true, prefix + "_EASY_SUBTITLE", _LIGHT_SPELLS, null, prefix + "_NORMAL_SUBTITLE", _LIGHT_SPELLS, _DARK_SPELLS, prefix + "_PRO_SUBTITLE", _LIGHT_SPELLS, _DARK_SPELLS));
        }

        return models;
    }
}
