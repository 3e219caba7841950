/*
 * Two effects that pause or resume a local gameplay controller when they start, then complete at
 * once. The controller comes from SetLocalGamePlayController, which has to be called before start;
 * if no controller was set, starting does nothing but still finishes.
 */
using UnityEngine;

using Mono.Xml;

using com.tinylabproductions.TLPLib.Logger;

using Assets.RCNetwork;



public class PauseGamePlayControllerEffect : AbstractEffect, IInjectable, ILocalGameInjectable {

    private LocalGamePlayController _localGamePlayController;

    public PauseGamePlayControllerEffect(
        bool instantIn = false,
        string targetIn = null) : base(instantIn, targetIn) {
    }

    public void SetLocalGamePlayController(LocalGamePlayController localGamePlayController) {
        _localGamePlayController = localGamePlayController;
    }

    public override AbstractEffect Clone() {
        // Only instant and target are passed on, so the clone has no controller until
        // SetLocalGamePlayController is called on it.
        return new PauseGamePlayControllerEffect(instant, target);
    }

    protected override void _Start() {
        if (_localGamePlayController != null) {
            _localGamePlayController.Pause();
        }

        // Completes within _Start itself, so this effect never stays running.
        _CompleteAndFinish();
    }

}

public class ResumeGamePlayControllerEffect : AbstractEffect, IInjectable, ILocalGameInjectable {

    private LocalGamePlayController _localGamePlayController;

    public ResumeGamePlayControllerEffect(
        bool instantIn = false,
        string targetIn = null) : base(instantIn, targetIn) {
    }

    public void SetLocalGamePlayController(LocalGamePlayController localGamePlayController) {
        _localGamePlayController = localGamePlayController;
    }

    public override AbstractEffect Clone() {
        // As with pause, the injected controller is not copied to the clone.
        return new ResumeGamePlayControllerEffect(instant, target);
    }

    protected override void _Start() {
        if (_localGamePlayController != null) {
            _localGamePlayController.Resume();
        }

        _CompleteAndFinish();
    }

}
