/*
 * Keeps a table of state controllers keyed by state id, filled on Init from customStateControllers
 * and by subclasses through AddStateController, and read through GetStateController. Init fills
 * the table before the player stats hook runs, and Cleanup empties it through the overridable
 * _Cleanup. Subclasses call _HandleGameFinished to mark the game finished and notify listeners.
 */
using System;
using System.Collections.Generic;

public class LocalGameController
{
    // Fields

    private Dictionary<string, object> _stateControllers;

    // Properties

    public bool finished { get; private set; }
    public LocalGamePlayController localGamePlayController { get; private set; }
    // State controllers given from outside, by state id; added on Init in place of defaults.
    public Dictionary<string, object> customStateControllers { get; set; }

    public event Action gameFinished;

    // Constructor

    public LocalGameController(string id, string gameType)
    {
        this._stateControllers = new Dictionary<string, object>();
        this.localGamePlayController = new LocalGamePlayController();
    }

    // Methods

    public void Init(int numPlayers = 1)
    {
        this._CreateSubControllers();
        this._InitPlayerStats(numPlayers);
    }

    public void Cleanup()
    {
        this._Cleanup();
    }

    public object GetStateController(string stateId)
    {
        object stateController;
        // For an unknown id, TryGetValue leaves stateController null, so callers get null rather
        // than an exception.
        this._stateControllers.TryGetValue(stateId, out stateController);
        return stateController;
    }

    protected bool HasStateController(string stateId)
    {
        return this._stateControllers.ContainsKey(stateId);
    }

    protected void AddStateController(string stateId, object stateController)
    {
        // Assigning through the indexer replaces an earlier controller with the same id instead of
        // throwing.
        this._stateControllers[stateId] = stateController;
    }

    protected virtual void _CreateSubControllers()
    {
        if (this.customStateControllers != null)
        {
            foreach (KeyValuePair<string, object> pair in this.customStateControllers)
            {
                this.AddStateController(pair.Key, pair.Value);
            }
        }
    }

    protected virtual void _InitPlayerStats(int numPlayers)
    {
    }

    protected virtual void _Cleanup()
    {
        this._stateControllers.Clear();
    }

    protected void _HandleGameFinished()
    {
        // finished is set before the event, so handlers already see it as true.
        this.finished = true;
        if (this.gameFinished != null)
        {
            this.gameFinished();
        }
    }
}
