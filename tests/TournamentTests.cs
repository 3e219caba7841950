/*
 * Checks the game-info, running-score and final tournament results popups against the UI they
 * build. Helpers turn compact rank strings into per-player results, open a results popup while
 * counting its next events, and read the UI back as plain strings. They find a player's row by its
 * name label and list its medals with their visibility and stars. Until advances frames until a
 * condition holds, so tests can wait on animations without fixed delays, and each test then checks
 * what the popup shows and how often it raises next.
 */
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using Xunit;

public class TournamentTests : TestHost
{
    /// <summary>
    /// Counts next events from popups opened through OpenResults; the test class is rebuilt for
    /// each test, so it starts at zero.
    /// </summary>
    private int _nexts;

    // Match ranks "1,2,4" per player, keyed prefix + index.
    private static Dictionary<string, List<PlayerMatchResult>> Results(string prefix, params string[] players)
    {
        // For example, Results("P", "1,2", "2,1") maps P0 to ranks 1 and 2 and P1 to ranks 2 and
        // 1; a rank that is not a number makes int.Parse throw.
        Dictionary<string, List<PlayerMatchResult>> results = new Dictionary<string, List<PlayerMatchResult>>();
        for (int i = 0; i < players.Length; i++)
        {
            results[prefix + i] = new List<PlayerMatchResult>();
            foreach (string rank in players[i].Split(','))
            {
                results[prefix + i].Add(new PlayerMatchResult(int.Parse(rank)));
            }
        }
        return results;
    }

    private TournamentResultsPopup OpenResults(List<NetPlayerAtStartup> net, string winner, bool autoNext, params string[] players)
    {
        // Without startup players the keys use the C prefix, so winner ids such as "C2" match
        // them; with players they use P to match the NetPlayerAtStartup ids.
        Dictionary<string, List<PlayerMatchResult>> results = Results(net == null ? "C" : "P", players);
        TournamentResultsPopup popup = new TournamentResultsPopup(net, new List<string>(results.Keys), results, 5, "RACE", new List<int> { 0, 1, 2 }, winner, autoNext);
        // Subscribes before Open so that no next event can be missed.
        popup.next += () => this._nexts++;
        popup.Open();
        return popup;
    }

    private static NetPlayerAtStartup Net(string id, NetPlayer player, string name)
    {
        // With no NetPlayer the entry gets Steam id 0 and level 1.
        return new NetPlayerAtStartup(id, player, name, player == null ? 0 : player.steamId, 0, 0, player == null ? 1 : player.level);
    }

    private static bool Shown(Transform root, string path)
    {
        return root.Find(path).gameObject.activeSelf;
    }

    // The results row whose name label shows name.
    private static Transform Row(BasePopup popup, string name)
    {
        foreach (TextMeshProUGUI label in popup.skin.GetComponentsInChildren<TextMeshProUGUI>())
        {
            if (label.name == "PlayerName" && label.text == name)
            {
                // The label's grandparent is taken as the row; null is returned when no label
                // matches.
                return label.transform.parent.parent;
            }
        }
        return null;
    }

    // "-" marks a hidden medal, "*" one that keeps its spawn stars.
    private static string Medals(Transform row)
    {
        string medals = string.Empty;
        Transform container = row.Find("Online/MedalContainer");
        for (int i = 0; i < container.childCount; i++)
        {
            Transform medal = container.GetChild(i);
            // Each medal is the part of its object name after the first 19 characters, followed by
            // its suffix marks, joined with spaces.
            medals += medal.name.Substring(19) + (medal.gameObject.activeSelf ? "" : "-") + (medal.childCount > 0 ? "*" : "") + " ";
        }
        return medals.Trim();
    }

    private static void Until(Func<bool> done)
    {
        // Gives up after 900 steps, which is 30 seconds at FRAME; Until itself never fails, so the
        // assertions that follow report a timeout.
        for (int i = 0; i < 900 && !done(); i++)
        {
            EngineHost.Step(FRAME);
        }
    }

    [Fact]
    public void GameInfoPopupListsTheStartupPlayersAndRebuildsWhenOneLeaves()
    {
        NetPlayer anna = new NetPlayer(5, 12);
        NetPlayer unknown = new NetPlayer(0, 3);
        NetPlayer.players.AddRange(new[] { anna, unknown });
        List<NetPlayerAtStartup> players = new List<NetPlayerAtStartup> { Net("P0", anna, "Anna"), Net("P1", unknown, null), Net("P2", null, "Carl") };
        GameInfoPopup popup = new GameInfoPopup(new GameModeModel("PRO", new GameWorldModel("RACE")), players);
        Transform panel = popup.skin.transform.Find("Panel");
        Assert.Equal("Race Pro", Text(panel, "ModeName"));
        // The panel height grows by 80 per startup player on a base of 230, so three players give
        // 470.
        Assert.Equal(3 * 80 + 230, panel.GetComponent<RectTransform>().sizeDelta.y);
        // The popup is built hidden and shows only on Open.
        Assert.False(popup.skin.activeSelf);

        popup.Open();
        Frames(0.2f);
        Transform rows = panel.Find("ItemContainer");
        Assert.Equal("Anna", Text(rows.GetChild(0), "Online/OnlineId"));
        Assert.Equal("Apprentice 12", Text(rows.GetChild(0), "Online/Level"));
        Assert.True(Shown(rows.GetChild(0), "Online/Avatar"));
        Assert.Equal(".....", Text(rows.GetChild(1), "Online/OnlineId"));
        Assert.False(Shown(rows.GetChild(1), "Online/Avatar"));
        Assert.Equal("Carl is offline", Text(rows.GetChild(2), "Offline/OfflineMessage"));

        // The unknown player's avatar comes with its Steam id; the player who left shows offline.
        unknown.steamId = 9;
        NetPlayer.players.Remove(anna);
        EngineHost.Step(FRAME);
        Assert.Equal("Anna is offline", Text(rows.GetChild(0), "Offline/OfflineMessage"));
        Assert.True(Shown(rows.GetChild(1), "Online/Avatar"));
    }

    [Fact]
    public void TournamentResultsPopupShowsTheWinnersTrophyThenRaisesNextOnceOnConfirm()
    {
        Start();
        // 4th none, 3rd one bronze, 2nd two silver, 1st three gold; medals past the target of 5 go to overtime.
        TournamentResultsPopup popup = OpenResults(null, "C2", false, "4,3,2,1", "1,1,1", "2,2,1");
        GameObject confirm = popup.skin.transform.Find("PlayerInfo/ConfirmButton").gameObject;
        Transform row = Row(popup, "Player");
        Assert.Equal("DOT DOT DOT DOT DOT BRONZE SILVER SILVER GOLD-* GOLD-*", Medals(row));
        Assert.Null(Text(row, "Online/OvertimeLabel"));
        Assert.Equal("+1", Text(Row(popup, "Player (1)"), "Online/OvertimeLabel"));

        AnimationEventHandler trophy = null;
        Until(() => (trophy = popup.skin.GetComponentInChildren<AnimationEventHandler>()) != null);
        bool confirmBeforeEvent = true;
        // Records whether confirm was already visible when the trophy animation event fired.
        trophy.animationEvent += (string name) => confirmBeforeEvent = confirm.activeSelf;
        Until(() => confirm.activeSelf);
        // False means the confirm button only appears after the trophy event.
        Assert.False(confirmBeforeEvent);
        Assert.Equal("DOT DOT DOT DOT DOT BRONZE SILVER SILVER GOLD* GOLD*", Medals(row));
        Assert.Equal("+1", Text(row, "Online/OvertimeLabel"));
        Assert.Equal("+4", Text(Row(popup, "Player (1)"), "Online/OvertimeLabel"));
        Assert.Equal("", Text(Row(popup, "Player (2)"), "Online/OvertimeLabel"));

        // Click, Return, then click again must still raise next only once.
        EngineHost.Click(confirm);
        Key(KeyCode.Return);
        EngineHost.Click(confirm);
        Assert.Equal(1, this._nexts);
    }

    [Fact]
    public void TournamentCurrentScorePopupFadesAndRebuildsWhenAPlayerLeaves()
    {
        NetPlayer anna = new NetPlayer(1, 1);
        NetPlayer.players.AddRange(new[] { anna, new NetPlayer(2, 1) });
        List<NetPlayerAtStartup> net = new List<NetPlayerAtStartup> { Net("P0", anna, "Anna"), Net("P1", NetPlayer.players[1], "Bob") };
        TournamentCurrentScorePopup popup = new TournamentCurrentScorePopup(net, new List<string> { "P0", "P1" }, Results("P", "1,2", "2,1"), 5, "RACE", new List<int> { 0, 1 });
        CanvasGroup group = popup.skin.GetComponent<CanvasGroup>();
        Frames(0.1f);
        // Stepping frames alone does not show the popup before Open.
        Assert.False(popup.skin.activeSelf);
        popup.Open();
        Frames(0.2f);
        Assert.Equal("DOT DOT DOT DOT DOT GOLD GOLD GOLD SILVER SILVER", Medals(Row(popup, "Anna")));

        popup.Close();
        Frames(0.05f);
        // Half way through the fade the alpha is between the ends, so Close fades rather than
        // hiding at once.
        Assert.InRange(group.alpha, 0.01f, 0.99f);
        Frames(0.1f);
        Assert.False(popup.skin.activeSelf);

        NetPlayer.players.Remove(anna);
        EngineHost.Step(FRAME);
        popup.Open();
        Frames(0.05f);
        Assert.InRange(group.alpha, 0.01f, 0.99f);
        // The player who left keeps a row, but its online part is hidden.
        Assert.False(Shown(Row(popup, "Anna"), "Online"));
    }

    [Fact]
    public void AutoNextTakesNoInputAndRaisesNextOnce1Point5SecondsAfterTheTrophy()
    {
        Start();
        TournamentResultsPopup popup = OpenResults(null, "C1", true, "2", "1");
        float trophyEnd = 0;
        Until(() => popup.skin.GetComponentInChildren<AnimationEventHandler>() != null);
        // trophyEnd records the time of the trophy animation event, from which the auto-next delay
        // is measured.
        popup.skin.GetComponentInChildren<AnimationEventHandler>().animationEvent += (string name) => trophyEnd = Time.time;
        Until(() => trophyEnd > 0);
        Key(KeyCode.Return);
        Assert.Equal(0, this._nexts);

        Until(() => this._nexts > 0);
        // The 0.1 s upper bound allows three frames of step granularity past the 1.5 s delay.
        Assert.InRange(Time.time - trophyEnd, 1.5f, 1.6f);
        // Two more seconds of frames prove next is not raised again.
        Frames(2);
        Assert.Equal(1, this._nexts);
    }

    [Fact]
    public void DisconnectedPlayersKeepOnlyTheirNameAndAnOfflineWinnerShowsNoTrophy()
    {
        Start();
        NetPlayer bob = new NetPlayer(2, 1);
        NetPlayer.players.Add(bob);
        // Anna's NetPlayer is never added to NetPlayer.players, so she counts as disconnected, and
        // she is also the winner.
        TournamentResultsPopup popup = OpenResults(new List<NetPlayerAtStartup> { Net("P0", new NetPlayer(1, 1), "Anna"), Net("P1", bob, "Bob") }, "P0", false, "1", "2");
        Assert.False(Shown(Row(popup, "Anna"), "Online"));
        Assert.Equal("DOT DOT DOT DOT DOT SILVER-* SILVER-*", Medals(Row(popup, "Bob")));

        // CONTINUE counts only once the effects are done.
        Key(KeyCode.Return);
        Assert.Equal(0, this._nexts);
        Until(() => Shown(popup.skin.transform, "PlayerInfo/ConfirmButton"));
        // With the winner offline no trophy is built, yet confirm still becomes visible.
        Assert.Null(popup.skin.GetComponentInChildren<AnimationEventHandler>());
        Key(KeyCode.Return);
        // A second Return after the first accepted one must not raise next again.
        Key(KeyCode.Return);
        Assert.Equal(1, this._nexts);
    }
}
