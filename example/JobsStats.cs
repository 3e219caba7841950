/*
 * Jobs for end-of-match and settings popups. LevelUpdatePopup builds startup players and rank
 * entries from name:rank:xp specs, opens the popup, and prints it after 1.5 s and 3.5 s with the
 * bar scale, then its visibility after 8.5 s. StatsPopup loads key=value save data into the player
 * stats and the current user, saves, opens the popup, and closes it by click or BACK.
 * GraphicsSettingsPopup only opens and closes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public static partial class Program {
	// level-update-popup [oldXp newXp defaultWin player ...]: a player is name:rank:xp (the first is
	// the user; xp -1 hides it) or a bare name for one who left.
	private static void LevelUpdatePopup( string[] args ) {
		// Fewer than four arguments means no player spec, so the whole default set is used
		// instead.
		if ( args.Length < 4 ) {
			args = new string[] { "50", "150", "false", "Me:2:100", "Ann:1:120", "Bob:5:-1", "Tim" };
		}
		List<NetPlayerAtStartup> startup = new List<NetPlayerAtStartup>();
		List<PlayerRankStruct> ranks = new List<PlayerRankStruct>();
		NetPlayer.players.Clear();
		// Players start at index 3, and i is also each player's id and gives the wizard index i %
		// 4.
		for ( int i = 3; i < args.Length; i++ ) {
			string[] player = args[i].Split( ':' );
			NetPlayer netPlayer = null;
			// A bare name gets no NetPlayer and no rank entry, only a startup entry.
			if ( player.Length == 3 ) {
				// Only the first spec, the user, gets the level derived from newXp; every other
				// player gets level 1.
				netPlayer = new NetPlayer( (ulong)i, i == 3 ? (int)PlayerLevelManager.instance.GetLevelWithProgress( I( args[1] ) ) : 1 );
				NetPlayer.players.Add( netPlayer );
				ranks.Add( new PlayerRankStruct( netPlayer, I( player[1] ), I( player[2] ) ) );
			}
			startup.Add( new NetPlayerAtStartup( "P" + i, netPlayer, player[0], (ulong)i, 0, i % 4, 1 ) );
		}
		// ranks[0] needs at least one three-part spec and takes the first such spec as the user.
		// The gain passed is newXp - oldXp, e.g. 150 - 50 = 100.
		LevelUpdatePopup popup = new LevelUpdatePopup( startup, ranks[0], ranks, I( args[1] ) - I( args[0] ), I( args[0] ), I( args[1] ), true, bool.Parse( args[2] ) );
		popup.close += ( BasePopup p ) => Console.WriteLine( "closed at " + _Now() + " s" );
		Transform skin = popup.skin.transform;
		popup.Open();
		Frames( 1.5f );
		Screen( "rows and the rank message" );
		Console.WriteLine( "bar: " + skin.Find( "LEVEL_RANK_INFO/Bar" ).localScale.x );
		Frames( 2f );
		Screen( "bar at its end" );
		Console.WriteLine( "bar: " + skin.Find( "LEVEL_RANK_INFO/Bar" ).localScale.x );
		Frames( 5f );
		Console.WriteLine( "popup active: " + popup.skin.activeSelf );
	}

	// stats-popup [key=value ...] [click]: keys as in the save files (RACE_EASY.won, PUZZLE_PRO.draw,
	// CUP.lost, timePlayed, bricksPlaced, spellsUsed=IVY,SUPER_IVY, fastestNormalRaceTime, ...).
	private static void StatsPopup( string[] args ) {
		Dictionary<string, string> data = new Dictionary<string, string>();
		string defaults = "fastestNormalRaceTime=-1 RACE_EASY.won=3 RACE_EASY.lost=2 RACE_PRO.won=1 PUZZLE_NORMAL.draw=2 PUZZLE_NORMAL.lost=1 CUP.won=5 RACE_EASY.localStarted=4 timePlayed=5025 bricksPlaced=1234 bubblesStabilized=7 highestWaveNumber=12 highestPuzzleScore=340 spellsUsed=IVY,ICE,SUPER_IVY,SUPER_LARGE";
		foreach ( string arg in args.Length > 0 ? args : defaults.Split( ' ' ) ) {
			// Splitting into at most two parts keeps any later '=' in the value. Items with no
			// '=', such as click, are skipped.
			string[] pair = arg.Split( '=', 2 );
			if ( pair.Length == 2 ) {
				data[pair[0]] = pair[1];
			}
		}
		// The same data goes to the player stats and to the user, and the user is saved before the
		// popup opens.
		_PlayerStats().Read( data );
		User user = (User)MonoBehaviourSingleton<UserManager>.instance.currentUser;
		user.Read( data );
		Singleton<SaveDataManager>.instance.SaveUser( user );

		StatsPopup popup = new StatsPopup();
		popup.Open();
		Screen( "stats" );
		if ( Array.IndexOf( args, "click" ) >= 0 ) {
			EngineHost.Click( popup.skin );
		} else {
			_Act( "BACK" );
		}
		Console.WriteLine( "popup active: " + popup.skin.activeSelf );
	}

	private static void GraphicsSettingsPopup( string[] args ) {
		GraphicsSettingsPopup popup = new GraphicsSettingsPopup();
		popup.close += ( BasePopup p ) => Console.WriteLine( "closed" );
		popup.Open();
		Screen( "open" );
		popup.Close();
		Console.WriteLine( "popup active: " + popup.skin.activeSelf );
	}
}
