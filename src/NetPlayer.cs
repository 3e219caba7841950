/*
 * Player record whose steamId and level setters notify listeners through matching events. The
 * constructor writes the backing fields directly, so creating a player raises no events.
 */
using System;
using System.Collections.Generic;

public class NetPlayer
{
    // Fields
    // The players connected now; the host adds and removes them.
    public static List<NetPlayer> players = new List<NetPlayer>();

    private ulong _steamId;
    private int _level;

    public event Action steamIdChanged;
    public event Action levelChanged;

    public ulong steamId
    {
        get { return this._steamId; }
        set
        {
            // The event fires on every assignment, even when the value is unchanged.
            this._steamId = value;
            if (this.steamIdChanged != null) { this.steamIdChanged(); }
        }
    }

    public int level
    {
        get { return this._level; }
        set
        {
            this._level = value;
            if (this.levelChanged != null) { this.levelChanged(); }
        }
    }

    // Constructor
    public NetPlayer(ulong steamId, int level)
    {
        this._steamId = steamId;
        this._level = level;
    }
}
