/*
 * Effect that finishes once the given number of seconds has passed, counted in scaled or unscaled
 * time.
 */
using UnityEngine;

public class DelayEffect : AbstractEffect {

    private float _seconds;

    private bool _unscaled;

    private float _elapsed;

    public DelayEffect(float seconds, bool unscaled = false) : base(false, null) {
        _seconds = seconds;
        _unscaled = unscaled;
    }

    protected override void _Start() {
        _elapsed = 0;
    }

    public override void Update() {
        _elapsed += _unscaled ? Time.unscaledDeltaTime : Time.deltaTime;
        // Time only advances in Update, so even a zero delay finishes one Update after Start.
        if (!finished && _elapsed >= _seconds) {
            _CompleteAndFinish();
        }
    }
}
