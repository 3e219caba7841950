/*
 * Base for queued effects. Start calls _Start, which by default finishes at once. Subclasses
 * override _Start and call _CompleteAndFinish later, which sets finished and raises complete with
 * the effect itself. EffectRunner polls finished and calls Update until then.
 */
using System;

public abstract class AbstractEffect {

    public event Action<AbstractEffect> complete;

    public AbstractEffect(bool instant, string target) {
        this.instant = instant;
        this.target = target;
    }

    public bool instant { get; private set; }

    public string target { get; private set; }

    public bool finished { get; private set; }

    // A copy that is not started and has no listeners.
    public virtual AbstractEffect Clone() {
        // MemberwiseClone is shallow, so reference fields of subclasses are shared with the
        // original.
        AbstractEffect clone = (AbstractEffect)MemberwiseClone();
        clone.complete = null;
        clone.finished = false;
        return clone;
    }

    public void Start() {
        _Start();
    }

    public virtual void Update() {
    }

    protected virtual void _Start() {
        _CompleteAndFinish();
    }

    protected void _CompleteAndFinish() {
        finished = true;
        if (complete != null) {
            complete(this);
        }
    }
}
