/*
 * Shows the tournament standings mid-tournament with no medal animation and no winner. The popup
 * stays hidden until opened, fades in and out quickly regardless of time scale, and rebuilds its
 * rows each frame in which the live net player count differs from the last one seen.
 */
using UnityEngine;
using System.Collections.Generic;
using TMPro;
using DG.Tweening;

public class TournamentCurrentScorePopup : AbstractTournamentResultsPopup {
    bool _open;
    int _previousPlayerCount;

    public TournamentCurrentScorePopup(List<NetPlayerAtStartup> netPlayers, List<string> controllerIds, Dictionary<string, List<PlayerMatchResult>> tournamentResults, int targetTally, string cupType, List<int> wizardIds) : base(netPlayers, controllerIds, tournamentResults, targetTally, cupType, wizardIds, null) {
        // Requires a non-null player list; its count is the baseline for spotting players joining
        // or leaving.
        _previousPlayerCount = netPlayers.Count;
        this.skin.SetActive(false);
    }

    protected override bool _GetAnimateMedals() {
        return false;
    }

    protected override void _Open() {
        if (!_open) {
            _open = true;
            this.skin.SetActive(true);

            // The rows are built again if an earlier build left no items.
            if (_tournamentResultItems.Count == 0) {
                _UpdateView();
            }

            // Runs one update immediately, so a player count change is reflected before the
            // fade-in.
            _HandleUpdate();

            // animate open
            CanvasGroup canvasGroup = this.skin.GetComponent<CanvasGroup>();
            // SetUpdate(true) makes the fade run independent of Unity's time scale, so it still
            // plays while the game is paused.
            DoTweenUtil.AddTween(this, canvasGroup.DOFade(1f, 0.1f).SetUpdate(true).OnComplete(_HandleInComplete));
        }
    }

    protected override void _Close() {
        if (_open) {
            CanvasGroup canvasGroup = this.skin.GetComponent<CanvasGroup>();
            DoTweenUtil.AddTween(this, canvasGroup.DOFade(0, 0.1f).SetUpdate(true).OnComplete(_HandleOutComplete));
        }
    }

    protected override void _HandleOutComplete() {
        _open = false;

        base._HandleOutComplete();
    }

    /// <summary>
    /// Overridden to do nothing, replacing the base behaviour.
    /// </summary>
    protected override void _CreateInputLayer() {

    }

    protected override void _HandleUpdate() {
        base._HandleUpdate();

        // Check for player joining/leaving and redraw as needed
        int curNumPlayers = NetPlayer.players.Count;
        // Compares against the shared NetPlayer list, not the startup list, so any join or leave
        // triggers a full rebuild.
        if (_previousPlayerCount != curNumPlayers) {
            _UpdateView();
            _previousPlayerCount = curNumPlayers;
        }
    }
}
