/*
 * One-shot countdown that moves only when its owner calls Update. Each call adds the frame's
 * scaled or unscaled delta, and once the sum reaches the duration, complete fires once with this
 * timer and later calls do nothing.
 */
using System;
using UnityEngine;

public class Timer
{
    // Fields

    private float _duration;
    private bool _unscaled;
    private float _elapsed;
    private bool _done;

    // Constructor

    public Timer(float duration, bool unscaled)
    {
        this._duration = duration;
        this._unscaled = unscaled;
    }

    // Properties

    public event Action<Timer> complete;

    // Methods

    public void Update()
    {
        if (this._done)
        {
            return;
        }
        this._elapsed += this._unscaled ? Time.unscaledDeltaTime : Time.deltaTime;
        // With a duration of zero or less, this happens on the first Update.
        if (this._elapsed >= this._duration)
        {
            this._done = true;
            if (this.complete != null)
            {
                this.complete(this);
            }
        }
    }
}
