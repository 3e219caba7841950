/*
 * Holds three flags fixed at construction, and raises baskFinished whenever Finish is called and
 * someone is listening.
 */
using System;

public class SinglePlayerBaskController
{
    // Properties

    public bool highlightWinner { get; private set; }
    public bool highlightLosers { get; private set; }
    public bool waitForContinue { get; private set; }

    public event Action baskFinished;

    // Constructor

    public SinglePlayerBaskController(bool highlightWinner, bool highlightLosers, bool waitForContinue)
    {
        this.highlightWinner = highlightWinner;
        this.highlightLosers = highlightLosers;
        this.waitForContinue = waitForContinue;
    }

    // Methods

    public void Finish()
    {
        // Every call raises the event again, because the class keeps no finished state.
        if (this.baskFinished != null)
        {
            this.baskFinished();
        }
    }
}
