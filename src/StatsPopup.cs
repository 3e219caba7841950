/*
 * Builds the player statistics screen: one block per game mode with won, drawn, lost and ratio
 * rows per difficulty, a cup block, and a column of single-value stats such as bricks placed, play
 * time, medals, high scores and spells used. Each item class instantiates a named prefab under a
 * parent, fills its text fields and destroys the prefab in Cleanup. StatsPopup fills both columns
 * in _Open, stacking each item below the previous one using a running _y that is reset for each
 * column. The popup closes on the BACK action or on any click on its container.
 */
using UnityEngine;
using System.Collections.Generic;
using TMPro;


/// <summary>
/// Wraps the cup win/loss block; it holds a single sub item placed at the top of its container.
/// </summary>
public class CupStatsItem : ICleanup {
    const int _ITEM_SPACING = 7;
    public GameObject skin;

    float _y;
    CupStatsSubItem _cupSubStatsItem;

    public CupStatsItem(GameObject parent, GamePlayStats cupStats) {

        skin = Singleton<ResourceManager>.instance.InstantiateByName("STATS_POPUP_CUP_STATS_ITEM", Vector3.zero, parent);
        WBTools.FindChildByName(skin, "ModeTitle").GetComponent<TextMeshProUGUI>().text = LanguageManager.Gets("STATS_CUP");

        GameObject subStatsContainer = WBTools.FindChildByName(skin, "SubStatsContainer");

        float won = cupStats.won.value;
        float lost = cupStats.lost.value;
        // A ratio of -1 marks "no games" and is shown as "-"; with no losses the ratio is the win
        // count, for example 7 won and 2 lost give 3.5, and 3 won and 0 lost give 3.
        float ratio = lost == 0 ? (won == 0 ? -1 : won) : won / lost;

        _cupSubStatsItem = new CupStatsSubItem(subStatsContainer, won, lost, ratio);
        _PlaceItem(_cupSubStatsItem);
    }

    public void Cleanup() {
        _cupSubStatsItem.Cleanup();

        Object.Destroy(skin);
    }

    void _PlaceItem(CupStatsSubItem item) {
        // place item
        RectTransform itemRectTransform = item.skin.GetComponent<RectTransform>();
        itemRectTransform.anchoredPosition = new Vector2(0, _y);
        // _y moves down by the item's height plus spacing, so later items would stack below this
        // one.
        _y -= itemRectTransform.sizeDelta.y + _ITEM_SPACING;
    }
}

public class CupStatsSubItem : ICleanup {
    public GameObject skin;

    bool _showPrecision;

    /// <summary>
    /// Writes won, lost, ratio and their sum into the fields named Easy, Normal, Pro and Total;
    /// negative values are shown as "-".
    /// </summary>
    public CupStatsSubItem(GameObject parent, float won, float lost, float ratio) {

        skin = Singleton<ResourceManager>.instance.InstantiateByName("STATS_POPUP_CUP_SUB_STATS_ITEM", Vector3.zero, parent);
        WBTools.FindChildByName(skin, "Easy").GetComponent<TextMeshProUGUI>().text = won < 0 ? "-" : _FormatNumber(won);
        WBTools.FindChildByName(skin, "Normal").GetComponent<TextMeshProUGUI>().text = lost < 0 ? "-" : _FormatNumber(lost);
        WBTools.FindChildByName(skin, "Pro").GetComponent<TextMeshProUGUI>().text = ratio < 0 ? "-" : _FormatNumber(ratio, true);
        WBTools.FindChildByName(skin, "Total").GetComponent<TextMeshProUGUI>().text = (won + lost) < 0 ? "-" : _FormatNumber(won + lost);
    }

    public void Cleanup() {

        Object.Destroy(skin);
    }

    /// <summary>
    /// Rounds to two decimals and replaces a comma with a dot so cultures with a decimal comma
    /// still show a dot.
    /// </summary>
    string _FormatNumber(float value, bool showPrecision = false) {
        value = Mathf.Round(value * 100f) / 100f;
        string result = value.ToString();
        result = result.Replace(',', '.');

        // Pads to two decimals for ratios: "3" becomes "3.00" and "3.5" becomes "3.50", because
        // its dot sits at position 1 in a string of length 3.
        if (showPrecision) {
            int idx = result.IndexOf(".");
            if (idx == -1) {
                result += ".00";
            }

            if (idx == result.Length - 2) {
                result += "0";
            }
        }

        return result;
    }
}

/// <summary>
/// One block per game mode; its height is grown afterwards to fit however many sub rows were added.
/// </summary>
public class GameStatsItem : ICleanup {
    const int _ITEM_SPACING = 7;
    const int _HEIGHT_MARGIN = 40;

    public GameObject skin;

    float _y;

    List<GameSubStatsItem> _items = new List<GameSubStatsItem>();

    public GameStatsItem(GameObject parent, PlayerStats playerStats, string gameModeType, bool showDraws = false) {

        skin = Singleton<ResourceManager>.instance.InstantiateByName("STATS_POPUP_STATS_ITEM", Vector3.zero, parent);
        WBTools.FindChildByName(skin, "ModeTitle").GetComponent<TextMeshProUGUI>().text = LanguageManager.Gets("MODE_" + gameModeType);

        GameObject subStatsContainer = WBTools.FindChildByName(skin, "SubStatsContainer");

        // Reads the mode's stats for each of the three difficulties; the code dereferences each
        // result, so all three must exist for this mode.
        GamePlayStats easyStats = playerStats.GetGamePlayStats(gameModeType, "EASY");
        GamePlayStats normalStats = playerStats.GetGamePlayStats(gameModeType, "NORMAL");
        GamePlayStats proStats = playerStats.GetGamePlayStats(gameModeType, "PRO");
        int totalWon = easyStats.won.value + normalStats.won.value + proStats.won.value;
        int totalLost = easyStats.lost.value + normalStats.lost.value + proStats.lost.value;
        // When draws are shown (puzzle mode), draws count as wins for the ratio only; the won row
        // below still shows plain wins.
        float easyWon = easyStats.won.value + (showDraws ? easyStats.draw.value : 0);
        float normalWon = normalStats.won.value + (showDraws ? normalStats.draw.value : 0);
        float proWon = proStats.won.value + (showDraws ? proStats.draw.value : 0);
        float totalWonForRatio = easyWon + normalWon + proWon;

        // Same rule as the cup ratio: -1 (shown as "-") when nothing was won or lost, the win
        // count when nothing was lost, otherwise wins divided by losses; for example 4 wins, 2
        // draws and 3 losses with draws shown give 6 / 3 = 2.
        float easyRatio = easyStats.lost.value == 0 ? (easyWon == 0 ? -1 : easyWon) : easyWon / easyStats.lost.value;
        float normalRatio = normalStats.lost.value == 0 ? (normalWon == 0 ? -1 : normalWon) : normalWon / normalStats.lost.value;
        float proRatio = proStats.lost.value == 0 ? (proWon == 0 ? -1 : proWon) : proWon / proStats.lost.value;
        float totalRatio = totalLost == 0 ? (totalWonForRatio == 0 ? -1 : totalWonForRatio) : totalWonForRatio / totalLost;

        // Rows go in order won, optional draw, lost, ratio, each placed below the previous one.
        GameSubStatsItem item = new GameSubStatsItem(subStatsContainer, "STATS_GAMES_WON", easyStats.won.value, normalStats.won.value, proStats.won.value, totalWon);
        _items.Add(item);
        _PlaceItem(item);

        if (showDraws) {
            int totalDraw = easyStats.draw.value + normalStats.draw.value + proStats.draw.value;
            item = new GameSubStatsItem(subStatsContainer, "STATS_GAMES_DRAW", easyStats.draw.value, normalStats.draw.value, proStats.draw.value, totalDraw);
            _items.Add(item);
            _PlaceItem(item);
        }

        item = new GameSubStatsItem(subStatsContainer, "STATS_GAMES_LOST", easyStats.lost.value, normalStats.lost.value, proStats.lost.value, totalLost);
        _items.Add(item);
        _PlaceItem(item);

        // Only the ratio row pads to two decimals.
        item = new GameSubStatsItem(subStatsContainer, "STATS_GAMES_RATIO", easyRatio, normalRatio, proRatio, totalRatio, true);
        _items.Add(item);
        _PlaceItem(item);

        RectTransform skinRectTransform = skin.GetComponent<RectTransform>();
        Vector2 sizeDelta = skinRectTransform.sizeDelta;
        // _y is now minus the stacked height, so for example three 30-pixel rows give _y = -111
        // and a block height of 151.
        sizeDelta.y = -_y + _HEIGHT_MARGIN;
        skinRectTransform.sizeDelta = sizeDelta;
    }

    public void Cleanup() {

        // _items is set to null after cleanup, so a second Cleanup call skips the rows.
        if (_items != null) {
            foreach (GameSubStatsItem item in _items) {
                item.Cleanup();
            }
            _items = null;
        }

        Object.Destroy(skin);
    }

    void _PlaceItem(GameSubStatsItem item) {
        // place item
        RectTransform itemRectTransform = item.skin.GetComponent<RectTransform>();
        itemRectTransform.anchoredPosition = new Vector2(0, _y);
        _y -= itemRectTransform.sizeDelta.y + _ITEM_SPACING;
    }
}

public class GameSubStatsItem : ICleanup {
    public GameObject skin;

    bool _showPrecision;

    /// <summary>
    /// Writes four values into the Easy, Normal, Pro and Total fields; a negative value is shown as
    /// "-".
    /// </summary>
    public GameSubStatsItem(GameObject parent, string languageId, float easy, float normal, float pro, float total, bool showPrecision = false) {
        _showPrecision = showPrecision;

        skin = Singleton<ResourceManager>.instance.InstantiateByName("STATS_POPUP_STATS_SUBITEM", Vector3.zero, parent);
        WBTools.FindChildByName(skin, "StatName").GetComponent<TextMeshProUGUI>().text = LanguageManager.Gets(languageId);
        WBTools.FindChildByName(skin, "Easy").GetComponent<TextMeshProUGUI>().text = easy < 0 ? "-" : _FormatNumber(easy);
        WBTools.FindChildByName(skin, "Normal").GetComponent<TextMeshProUGUI>().text = normal < 0 ? "-" : _FormatNumber(normal);
        WBTools.FindChildByName(skin, "Pro").GetComponent<TextMeshProUGUI>().text = pro < 0 ? "-" : _FormatNumber(pro);
        WBTools.FindChildByName(skin, "Total").GetComponent<TextMeshProUGUI>().text = total < 0 ? "-" : _FormatNumber(total);
    }

    public void Cleanup() {

        Object.Destroy(skin);
    }

    /// <summary>
    /// Same formatting as the cup sub item, but padding is controlled by the flag set in the
    /// constructor.
    /// </summary>
    string _FormatNumber(float value) {
        value = Mathf.Round(value * 100f) / 100f;
        string result = value.ToString();
        result = result.Replace(',', '.');

        if (_showPrecision) {
            int idx = result.IndexOf(".");
            if (idx == -1) {
                result += ".00";
            }

            if (idx == result.Length - 2) {
                result += "0";
            }
        }

        return result;
    }
}

/// <summary>
/// One label and value pair; the label is a language id and the value is shown as given.
/// </summary>
public class OtherStatsItem : ICleanup {
    public GameObject skin;

    public OtherStatsItem(GameObject parent, string statName, string stat) {

        skin = Singleton<ResourceManager>.instance.InstantiateByName("STATS_POPUP_OTHER_STATS_ITEM", Vector3.zero, parent);
        WBTools.FindChildByName(skin, "StatName").GetComponent<TextMeshProUGUI>().text = LanguageManager.Gets(statName);
        WBTools.FindChildByName(skin, "Stat").GetComponent<TextMeshProUGUI>().text = stat;
    }

    public void Cleanup() {

        Object.Destroy(skin);
    }
}


public class StatsPopup : BasePopup {
    const int _GAME_STAT_ITEM_SPACING = 10;

    /// <summary>
    /// Running vertical offset for the column being filled; reset to 0 for each column in _Open.
    /// </summary>
    float _y;

    PlayerStats _playerStats;
    GameStats _gameStats;
    IUser _user;

    MouseEventHandler _mouseEventHandler;

    CupStatsItem _cupStatsItem;

    List<GameStatsItem> _statsItems = new List<GameStatsItem>();
    List<OtherStatsItem> _otherStatsItems = new List<OtherStatsItem>();

    public StatsPopup() : base("STATS_POPUP", true) {
        // Stats come from the saved "PS" model and the current user, captured when the popup is
        // created, not when it opens.
        _playerStats = Singleton<SaveDataManager>.instance.GetSaveModel<PlayerStats>("PS");
        _user = MonoBehaviourSingleton<UserManager>.instance.currentUser;
    }

    public override void Cleanup() {

        if (_inputLayer != null) {
            _inputLayer.action -= _HandleAction;
        }

        if (_mouseEventHandler != null) {
            _mouseEventHandler.click -= _HandleClicked;
        }

        if (_statsItems != null) {
            foreach (GameStatsItem item in _statsItems) {
                item.Cleanup();
            }
            _statsItems = null;
        }

        if (_otherStatsItems != null) {
            foreach (OtherStatsItem item in _otherStatsItems) {
                item.Cleanup();
            }
            _otherStatsItems = null;
        }

        base.Cleanup();
    }

    /// <summary>
    /// Builds every item before base._Open runs, then subscribes to the input layer.
    /// </summary>
    protected override void _Open() {

        // Any click on the popup container closes it.
        _mouseEventHandler = _container.AddComponent<MouseEventHandler>();
        _mouseEventHandler.click += _HandleClicked;

        // Add general stats
        GameObject statsContainer = WBTools.FindChildByName(_container, "GameStats/StatsContainer");
        _y = 0;

        GameStatsItem item = null;

        // Only puzzle mode passes the draws flag, so only its block gets a draw row and
        // draw-inclusive ratios.
        item = new GameStatsItem(statsContainer, _playerStats, "RACE");
        _statsItems.Add(item);
        _PlaceItem(item.skin);

        item = new GameStatsItem(statsContainer, _playerStats, "SURVIVAL");
        _statsItems.Add(item);
        _PlaceItem(item.skin);

        item = new GameStatsItem(statsContainer, _playerStats, "PUZZLE", true);
        _statsItems.Add(item);
        _PlaceItem(item.skin);

        _cupStatsItem = new CupStatsItem(statsContainer, _playerStats.cupPlayStats);
        _PlaceItem(_cupStatsItem.skin);

        // Add other stats
        GameObject otherContainer = WBTools.FindChildByName(_container, "OtherStats/StatsContainer");
        // The other-stats column starts again at the top of its own container.
        _y = 0;

        OtherStatsItem os = null;

        os = new OtherStatsItem(otherContainer, "STATS_BRICKS_PLACED", _user.gameStats.bricksPlaced.value.ToString());
        _otherStatsItems.Add(os);
        _PlaceItem(os.skin);

        os = new OtherStatsItem(otherContainer, "STATS_TIME_PLAYED", TimeUtil.FormatTimeHours(_playerStats.timePlayed, LanguageManager.Gets("STATS_TIME_FORMAT")));
        _otherStatsItems.Add(os);
        _PlaceItem(os.skin);

        os = new OtherStatsItem(otherContainer, "STATS_MEDAL_COUNT", Singleton<GameTypeAndModeManager>.instance.GetMedalCountCurrentUser() + "/" + Singleton<GameTypeAndModeManager>.instance.GetNumMedals());
        _otherStatsItems.Add(os);
        _PlaceItem(os.skin);

        // Sums locally started matches over every mode and difficulty pair, skipping pairs with no
        // stats.
        int totalLocalMatches = 0;
        foreach (string mode in PlayerStats.gameModes) {
            foreach (string difficulty in PlayerStats.difficulties) {
                GamePlayStats difficultyStats = _playerStats.GetGamePlayStats(mode, difficulty);
                if (difficultyStats != null) {
                    totalLocalMatches += difficultyStats.localStarted.value;
                }
            }
        }

        os = new OtherStatsItem(otherContainer, "STATS_LOCAL_MATCHES", totalLocalMatches.ToString());
        _otherStatsItems.Add(os);
        _PlaceItem(os.skin);

        os = new OtherStatsItem(otherContainer, "STATS_HIGHSCORE_SURVIVAL", Singleton<LeaderboardManager>.instance.GetLeaderboard(Singleton<LeaderboardId>.instance.ENDLESS_SURVIVAL).score.ToString());
        _otherStatsItems.Add(os);
        _PlaceItem(os.skin);

        os = new OtherStatsItem(otherContainer, "STATS_HIGHSCORE_PUZZLE", Singleton<LeaderboardManager>.instance.GetLeaderboard(Singleton<LeaderboardId>.instance.ENDLESS_PUZZLE).score.ToString());
        _otherStatsItems.Add(os);
        _PlaceItem(os.skin);

        os = new OtherStatsItem(otherContainer, "STATS_BUBBLES_STABILIZED", _user.gameStats.bubblesStabilized.value.ToString());
        _otherStatsItems.Add(os);
        _PlaceItem(os.skin);

        // Each regular spell used counts once, while the super and super-duper groups count at
        // most one each, because of the break; the total is the number of regular spells plus 2,
        // for example 4 of 10 regular spells and any super spell give "5/12".
        int spellsUsed = 0;
        int spellsTotal = SpellName.REGULAR_SPELLS.Length;
        foreach (string spellName in SpellName.REGULAR_SPELLS) {
            if (_user.gameStats.spellsUsed.Contains(spellName)) {
                ++spellsUsed;
            }
        }

        ++spellsTotal;
        foreach (string spellName in SpellName.SUPER_SPELLS) {
            if (_user.gameStats.spellsUsed.Contains(spellName)) {
                ++spellsUsed;
                break;
            }
        }

        ++spellsTotal;
        foreach (string spellName in SpellName.SUPER_DUPER_SPELLS) {
            if (_user.gameStats.spellsUsed.Contains(spellName)) {
                ++spellsUsed;
                break;
            }
        }

        os = new OtherStatsItem(otherContainer, "STATS_SPELLS_USED", spellsUsed + "/" + spellsTotal);
        _otherStatsItems.Add(os);
        _PlaceItem(os.skin);

        os = new OtherStatsItem(otherContainer, "STATS_HIGHEST_WAVE", _user.gameStats.highestWaveNumber.value.ToString());
        _otherStatsItems.Add(os);
        _PlaceItem(os.skin);

        float fastestNormalRaceTime = _user.gameStats.fastestNormalRaceTime.value;
        string fastestNormalRaceTimeStr = "--:--:--";
        // A negative time means no normal race has been finished, so a placeholder is shown.
        if (fastestNormalRaceTime >= 0) {
            fastestNormalRaceTimeStr = TimeUtil.FormatTime(fastestNormalRaceTime, true);
        }

        os = new OtherStatsItem(otherContainer, "STATS_FASTEST_NORMAL_RACE", fastestNormalRaceTimeStr);
        _otherStatsItems.Add(os);
        _PlaceItem(os.skin);

        base._Open();

        _inputLayer.action += _HandleAction;
    }

    void _PlaceItem(GameObject itemSkin) {
        // place item
        RectTransform itemRectTransform = itemSkin.GetComponent<RectTransform>();
        itemRectTransform.anchoredPosition = new Vector2(0, _y);
        // Moves down by the item's height plus 10 pixels for the next item in the same column.
        _y -= itemRectTransform.sizeDelta.y + _GAME_STAT_ITEM_SPACING;
    }

    void _HandleAction(string id, float value) {
        if (id == "BACK" && value > 0) {
            // Unsubscribes before closing, so a repeated BACK press cannot close the popup twice.
            _inputLayer.action -= _HandleAction;

            new LocalAudioEffect("SFX_MENU_CANCEL").Start();
            Close();
        }
    }

    void _HandleClicked() {
        // Removes the click handler first, so only the first click triggers Close.
        _mouseEventHandler.click -= _HandleClicked;

        Close();
    }
}
