/*
 * Effect that runs an action on Start and finishes at once; if the action throws, it never
 * finishes.
 */
using System;

public class DelegateEffect : AbstractEffect {

    private Action _action;

    public DelegateEffect(Action action) : base(false, null) {
        _action = action;
    }

    protected override void _Start() {
        _action();
        _CompleteAndFinish();
    }
}
