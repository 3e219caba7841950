/*
 * Runs queued effects one after another, driven by an Update call from its owner each frame.
 */
using System.Collections.Generic;

public class EffectRunner {

    private Queue<AbstractEffect> _queue = new Queue<AbstractEffect>();

    private AbstractEffect _current;

    public bool busy {
        get { return (_current != null && !_current.finished) || _queue.Count > 0; }
    }

    public void AddEffect(AbstractEffect effect) {
        _queue.Enqueue(effect);
    }

    public void Update() {
        if (_current != null) {
            // Only the effect that was already running gets Update; one started below waits until
            // the next frame.
            _current.Update();
        }
        // Effects that finish at once let the next one start in the same frame.
        while ((_current == null || _current.finished) && _queue.Count > 0) {
            _current = _queue.Dequeue();
            _current.Start();
        }
        if (_current != null && _current.finished) {
            _current = null;
        }
    }

    public void Cleanup() {
        // Effects are dropped without finishing, so their complete events never fire.
        _queue.Clear();
        _current = null;
    }
}
