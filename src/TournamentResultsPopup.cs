/*
 * Results popup variant that either advances on its own or waits for a confirm click. With
 * autoNext, no input layer is created, and once the base class's effect runner finishes, a 1.5 s
 * delay followed by _OnNext is queued. Otherwise the confirm button pops in from zero scale over
 * 0.15 s, and a click handler added to it calls _OnNext.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections.Generic;

public class TournamentResultsPopup : AbstractTournamentResultsPopup {

    private bool _autoNext;

    private MouseEventHandler _mouseEventHandler;

    public TournamentResultsPopup(List<NetPlayerAtStartup> netPlayers,
                                  List<string> controllerIds,
                                  Dictionary<string, List<PlayerMatchResult>> tournamentResults,
                                  int targetTally,
                                  string cupType,
                                  List<int> wizardIds,
                                  string winningControllerId,
                                  bool autoNext) : base(netPlayers, controllerIds, tournamentResults, targetTally, cupType, wizardIds, winningControllerId) {

        this._autoNext = autoNext;
    }

    // cleanup
    public override void Cleanup() {
        // Removes the handler component and its subscription before the base class cleans up the
        // rest.
        if(this._mouseEventHandler != null) {
            this._mouseEventHandler.click -= this._HandleConfirmClicked;
            GameObject.Destroy(this._mouseEventHandler);
        }

        base.Cleanup();
    }

    // _CreateInputLayer
    protected override void _CreateInputLayer() {
        if(!this._autoNext) {
            // Only the manual mode needs controller input for confirming.
            base._CreateInputLayer();
        }
    }

    // _HandleEffectRunnerDone
    protected override void _HandleEffectRunnerDone() {
        if(this._autoNext) {
            this._effectRunner.AddEffect(new DelayEffect(1.5f, true));
            this._effectRunner.AddEffect(new DelegateEffect(this._OnNext));
        }
        else {
            this._confirmButton.SetActive(true);
            this._confirmButton.transform.localScale = Vector3.zero;

            this._mouseEventHandler = this._confirmButton.AddComponent<MouseEventHandler>();
            this._mouseEventHandler.click += this._HandleConfirmClicked;

            this.AddTween(this._confirmButton.transform.DOScale(Vector3.one, 0.15f).SetUpdate(true));
        }
    }

    // _HandleConfirmClicked
    private void _HandleConfirmClicked() {
        // Detaches both the click and the input-layer action before advancing, so neither can
        // trigger _OnNext a second time through these handlers.
        this._mouseEventHandler.click -= this._HandleConfirmClicked;

        if(this._inputLayer != null) {
            this._inputLayer.action -= this._HandleInput;
        }

        this._OnNext();
    }
}
