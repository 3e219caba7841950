/*
 * Checks the level update, stats and graphics settings popups against stats written to save data
 * beforehand. Save parses space-separated key=value pairs, reads them into the PlayerStats and
 * User models of a separate SaveDataManager, and saves the user, so the popup finds them as stored
 * data. Level builds four start-up players, the fourth without a NetPlayer, and sets
 * NetPlayer.players to the first three. It passes the ranks out of order with the own entry
 * second, then opens the popup. Cells reads the Easy, Normal, Pro and Total texts of one row of a
 * stats block.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class StatsTests : TestHost
{
    private static string[] Cells(Transform block, int row)
    {
        Transform item = block.Find("SubStatsContainer").GetChild(row);
        return new[] { "Easy", "Normal", "Pro", "Total" }.Select(name => Text(item, name)).ToArray();
    }

    // Written by another SaveDataManager, as a run before this one would.
    private static void Save(string values)
    {
        // Each pair is split at '='. A pair without '=' fails on index 1, and a repeated key makes
        // ToDictionary throw.
        Dictionary<string, string> data = values.Split(' ').ToDictionary(pair => pair.Split('=')[0], pair => pair.Split('=')[1]);
        SaveDataManager writer = new SaveDataManager();
        writer.GetSaveModel<PlayerStats>("PS").Read(data);
        User user = writer.GetSaveModel<User>("USER");
        user.Read(data);
        writer.SaveUser(user);
    }

    private static string Bottom(Transform skin, string name)
    {
        Transform message = skin.Find("LEVEL_UPDATE_POPUP_BOTTOM_MESSAGE" + name);
        return Text(message, "Title") + " / " + Text(message, "Message");
    }

    private static LevelUpdatePopup Level(PlayerRankStruct own, int previous, int experience, bool update, bool defaultWin, out List<BasePopup> closed)
    {
        // The null entry leaves the fourth start-up player without a NetPlayer, and the popup
        // shows that player as offline.
        NetPlayer[] players = { own.player, new NetPlayer(2, 10), new NetPlayer(3, 1), null };
        List<NetPlayerAtStartup> startup = Enumerable.Range(0, 4).Select(i => new NetPlayerAtStartup("" + i, players[i], new[] { "Me", "Ann", "Bob", "Tim" }[i], (ulong)i + 1, 0, i, 1)).ToList();
        NetPlayer.players = players.Take(3).ToList();
        List<PlayerRankStruct> ranks = new List<PlayerRankStruct> { new PlayerRankStruct(players[2], 12), own, new PlayerRankStruct(players[1], 1, 120) };
        // The gain is experience minus previous, so 150 - 50 gives +100 in the first test and 90 -
        // 150 gives -60 in the forfeit test.
        LevelUpdatePopup popup = new LevelUpdatePopup(startup, own, ranks, experience - previous, previous, experience, update, defaultWin);
        closed = new List<BasePopup>();
        popup.close += closed.Add;
        popup.Open();
        return popup;
    }

    [Fact]
    public void LevelUpdatePopupRanksPlayersFillsTheBarAndClosesItself()
    {
        LevelUpdatePopup popup = Level(new PlayerRankStruct(new NetPlayer(1, 2), 2, 100), 50, 150, true, false, out List<BasePopup> closed);
        Transform skin = popup.skin.transform;
        Transform rows = skin.Find("PlayerInfo/PlayerItemContainer");
        // Rows appear in rank order: Ann at 1, then Me at 2, then Bob at 12. Only the first row
        // lights Rank1, the own row gets the SELF name, and Bob's experience is hidden.
        Assert.Equal(new[] { "Ann", "Me", "Bob" }, Enumerable.Range(0, 3).Select(i => Text(rows.GetChild(i), "PlayerName")));
        Assert.Equal("Tim is offline", Text(rows.GetChild(3), "Offline/OfflineMessage"));
        Assert.Equal(new[] { true, false, false }, new[] { 1, 2, 3 }.Select(i => rows.GetChild(0).Find("MedalContainer/Rank" + i).gameObject.activeSelf));
        Assert.Equal("LEVEL_UPDATE_PLAYER_RANK_ITEM_SELF", rows.GetChild(1).name);
        Assert.Equal(new[] { "+120", "+100", "12th", "Novice 2", "Apprentice 10" }, new[] { Text(rows.GetChild(0), "Experience"), Text(rows.GetChild(1), "Experience"), Text(rows.GetChild(2), "Rank"), Text(rows.GetChild(1), "Level"), Text(rows.GetChild(0), "Level") });
        Assert.False(rows.GetChild(2).Find("Experience").gameObject.activeSelf);
        Frames(1.2f);
        Transform info = skin.Find("LEVEL_RANK_INFO");
        // At 1.2 seconds the bottom message shows the place and the gain, and the bar sits at
        // level 1, half full. By 3.3 seconds it has reached level 2, a quarter full, with a
        // level-up message.
        Assert.Equal("You finished 2nd / +100 experience", Bottom(skin, ""));
        Assert.Contains("EXPERIENCE_GAINED2", Sounds());
        Assert.Equal("1", Text(info, "Level"));
        Assert.Equal(0.5f, info.Find("Bar").localScale.x, 3);
        Frames(2.1f);
        Assert.Equal("2", Text(info, "Level"));
        Assert.Equal(0.25f, info.Find("Bar").localScale.x, 3);
        Assert.Equal("Level up! / Novice 2", Bottom(skin, ""));
        Frames(3.9f);
        // The popup closes itself between 7.2 and 7.8 seconds after opening, which is 1.2 + 2.1 +
        // 3.9 and then 0.6 more.
        Assert.Empty(closed);
        Frames(0.6f);
        Assert.Equal(new BasePopup[] { popup }, closed);
    }

    [Fact]
    public void LevelUpdatePopupShowsLeavingLosingAndDefaultWins()
    {
        // A rank of -1 shows the player as having left: one row with no rank or medals, a forfeit
        // loss of 60 and a level down.
        LevelUpdatePopup popup = Level(new PlayerRankStruct(new NetPlayer(1, 2), -1, 0), 150, 90, true, false, out List<BasePopup> closed);
        Transform skin = popup.skin.transform;
        Transform own = skin.Find("PlayerInfo/PlayerItemContainer").GetChild(0);
        Assert.Equal("You left the game", Text(skin, "PlayerInfo/Title"));
        Assert.Equal("Me", Text(own, "PlayerName"));
        Assert.DoesNotContain(new[] { "Rank", "MedalContainer/Rank1", "MedalContainer/Rank2", "MedalContainer/Rank3" }, path => own.Find(path).gameObject.activeSelf);
        Frames(1.2f);
        Assert.Equal("You forfeited / -60 experience", Bottom(skin, "_NEGATIVE"));
        Frames(2.1f);
        Assert.Equal("Level down / Novice 1", Bottom(skin, "_NEGATIVE"));

        // No experience update: no bar, and the close timer starts once moved in.
        popup = Level(new PlayerRankStruct(new NetPlayer(1, 2), 1, 60), 0, 60, false, true, out closed);
        Assert.Equal("You won by default", Text(popup.skin.transform, "PlayerInfo/Title"));
        Assert.Null(popup.skin.transform.Find("LEVEL_RANK_INFO"));
        // Without an experience update, the popup closes between 4.9 and 5.6 seconds after
        // opening.
        Frames(4.9f);
        Assert.Empty(closed);
        Frames(0.7f);
        Assert.Single(closed);
    }

    [Fact]
    public void StatsPopupShowsTheSavedStatsAndClosesOnBackOrClick()
    {
        Save("RACE_EASY.won=3 RACE_EASY.lost=2 bricksPlaced=1234");
        Start();
        StatsPopup popup = new StatsPopup();
        List<BasePopup> closed = new List<BasePopup>();
        popup.close += closed.Add;
        popup.Open();
        Transform blocks = popup.skin.transform.Find("GameStats/StatsContainer");
        Assert.Equal(new[] { "Race", "Survival", "Puzzle", "Cup" }, Enumerable.Range(0, 4).Select(i => Text(blocks.GetChild(i), "ModeTitle")));
        // Row 0 counts wins: Race Easy has 3, and Total adds up the three difficulties.
        Assert.Equal(new[] { "3", "0", "0", "3" }, Cells(blocks.GetChild(0), 0));
        Transform other = popup.skin.transform.Find("OtherStats/StatsContainer");
        Assert.Equal("Bricks placed 1234", Text(other.GetChild(0), "StatName") + " " + Text(other.GetChild(0), "Stat"));
        // Row 9 holds the fastest normal race time and shows dashes when nothing is stored.
        Assert.Equal("--:--:--", Text(other.GetChild(9), "Stat"));
        Key(KeyCode.Escape);
        // The second Escape finds the popup already closed and adds no close.
        Key(KeyCode.Escape);
        Assert.Single(closed);

        popup = new StatsPopup();
        popup.close += closed.Add;
        popup.Open();
        EngineHost.Click(popup.skin);
        Assert.Equal(2, closed.Count);
    }

    [Fact]
    public void StatsPopupRatiosCountDrawsFallBackToWinsAndShowDashes()
    {
        Save("PUZZLE_EASY.won=2 PUZZLE_NORMAL.won=1 PUZZLE_NORMAL.draw=2 PUZZLE_NORMAL.lost=2 CUP.won=1 CUP.lost=3");
        StatsPopup popup = new StatsPopup();
        popup.Open();
        Transform blocks = popup.skin.transform.Find("GameStats/StatsContainer");
        // The Survival block has only three rows.
        Assert.Equal(3, blocks.GetChild(1).Find("SubStatsContainer").childCount);
        Assert.Equal(new[] { "2", "1", "0", "3" }, Cells(blocks.GetChild(2), 0));
        Assert.Equal(new[] { "0", "2", "0", "2" }, Cells(blocks.GetChild(2), 1));
        // Row 3 is wins plus draws over losses: for Normal, (1 + 2) / 2 = 1.50, and for Total, (3
        // + 2) / 2 = 2.50. With no losses, Easy falls back to its 2 wins, and with no games, Pro
        // shows a dash.
        Assert.Equal(new[] { "2.00", "1.50", "-", "2.50" }, Cells(blocks.GetChild(2), 3));
        // The Cup block has one row that holds 1 win, 3 losses, their ratio 1 / 3 = 0.33 and 4
        // games.
        Assert.Equal(new[] { "1", "3", "0.33", "4" }, Cells(blocks.GetChild(3), 0));
    }

    [Fact]
    public void StatsPopupCountsMedalsMatchesAndSpellTiersOnce()
    {
        Save("RACE_EASY.won=1 SURVIVAL_PRO.won=4 CUP.won=1 RACE_EASY.localStarted=2 PUZZLE_PRO.localStarted=3 timePlayed=3725 "
            + "highestWaveNumber=12 highestPuzzleScore=340 spellsUsed=IVY,SUPER_IVY,SUPER_LARGE,SUPER_DUPER_LARGE,UNKNOWN fastestNormalRaceTime=83.456");
        StatsPopup popup = new StatsPopup();
        popup.Open();
        Transform other = popup.skin.transform.Find("OtherStats/StatsContainer");
        // 3725 seconds show as 1h 02m, the two localStarted counts add up to 5, and 83.456 seconds
        // show as 01:23:46 in minutes, seconds and hundredths.
        Assert.Equal(new[] { "0", "1h 02m", "3/10", "5", "12", "340", "0", "3/17", "12", "01:23:46" }, Enumerable.Range(0, 10).Select(i => Text(other.GetChild(i), "Stat")));
    }

    [Fact]
    public void GraphicsSettingsPopupOpensOnTheStatsSkinAndCloses()
    {
        GraphicsSettingsPopup popup = new GraphicsSettingsPopup();
        List<BasePopup> closed = new List<BasePopup>();
        popup.close += closed.Add;
        popup.Open();
        // The graphics settings popup opens on the STATS_POPUP skin, and closing it hides that
        // skin and raises close once.
        Assert.Equal("STATS_POPUP", popup.skin.name);
        Assert.True(popup.skin.activeSelf);
        popup.Close();
        Assert.Single(closed);
        Assert.False(popup.skin.activeSelf);
    }
}
