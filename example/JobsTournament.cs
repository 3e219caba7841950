/*
 * Jobs for the game-info and tournament popups, which share static lists built by _TnResults and
 * _TnPlayers. _TnResults turns per-player rank lists into ids, wizard indices and a results map.
 * Its named entries become NetPlayers through _TnPlayers, which adds the online ones to
 * NetPlayer.players. Each job opens its popup, removes the first connected player, and prints the
 * popup before and after. The results job waits for the confirm button or a next event, then
 * confirms by click or CONTINUE.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public static partial class Program {
	/// <summary>
	/// _tnIds, _tnWizards and _tnResults match up by index, and all are rebuilt on each _TnResults
	/// call.
	/// </summary>
	private static List<string> _tnIds;
	private static List<int> _tnWizards;
	private static List<NetPlayerAtStartup> _tnNet;
	private static Dictionary<string, List<PlayerMatchResult>> _tnResults;

	// game-info-popup [world] [difficulty] [name:level ...] ("?" unknown name, "-name" offline)
	private static void GameInfoPopup( string[] args ) {
		// args[2..] takes every spec after world and difficulty.
		List<NetPlayerAtStartup> players = _TnPlayers( args.Length > 2 ? args[2..] : new string[] { "Anna:12", "?:3", "-Carl:25" } );
		GameInfoPopup popup = new GameInfoPopup( new GameModeModel( args.Length > 1 ? args[1] : "PRO", new GameWorldModel( args.Length > 0 ? args[0] : "RACE" ) ), players );
		popup.Open();
		Frames( 0.2f );
		Console.WriteLine( "panel height " + WBTools.FindChildByName( popup.skin, "Panel" ).GetComponent<RectTransform>().sizeDelta.y );
		Screen( "game info" );
		// Index 0 is the first connected player, since offline specs were never added to the list.
		NetPlayer.players.RemoveAt( 0 );
		Frames( 0.1f );
		Screen( "first player left" );
	}

	// tournament-results-popup [target] [auto|click|continue] [winner index|-] ["1,2,4" or "Name=1,2,4" per player]
	private static void TournamentResultsPopup( string[] args ) {
		_TnResults( args.Length > 3 ? args[3..] : new string[] { "1,1,2", "2,2,1", "4,3,4" } );
		string mode = args.Length > 1 ? args[1] : "click";
		string winner = args.Length > 2 ? args[2] : "0";
		// A winner of "-" passes null, and any other value picks the id at that index; mode "auto"
		// sets the last flag.
		TournamentResultsPopup popup = new TournamentResultsPopup( _tnNet, _tnIds, _tnResults, args.Length > 0 ? I( args[0] ) : 5, "RACE", _tnWizards, winner == "-" ? null : _tnIds[I( winner )], mode == "auto" );
		int nexts = 0;
		popup.next += () => { nexts++; Console.WriteLine( "next at t = " + _Now() ); };
		popup.Open();
		Frames( 0.5f );
		Screen( "before the last match's medals" );
		GameObject confirm = WBTools.FindChildByName( popup.skin, "PlayerInfo/ConfirmButton" );
		AnimationEventHandler trophy = null;
		// Frames are stepped until a next event fires or the confirm button shows. The trophy's
		// AnimationEventHandler is hooked on the first frame it exists, so its events print with
		// their time.
		while ( nexts == 0 && !confirm.activeSelf ) {
			EngineHost.Step( _FRAME );
			if ( trophy == null && ( trophy = popup.skin.GetComponentInChildren<AnimationEventHandler>() ) != null ) {
				trophy.animationEvent += ( string name ) => Console.WriteLine( name + " at t = " + _Now() );
			}
		}
		Console.WriteLine( "confirm shown " + confirm.activeSelf + " at t = " + _Now() + ", scale " + confirm.transform.localScale );
		Frames( 0.2f );
		Screen( "effects done" );
		// Two confirmations: click mode clicks the button and then sends CONTINUE, continue mode
		// sends CONTINUE only, and auto sends nothing.
		for ( int i = 0; i < 2 && mode != "auto"; i++ ) {
			if ( mode == "click" ) {
				EngineHost.Click( confirm );
			}
			_Act( "CONTINUE" );
		}
		Frames( 2 );
		Console.WriteLine( "next raised " + nexts + "x" );
	}

	// tournament-current-score-popup [target] [players as above]
	private static void TournamentCurrentScorePopup( string[] args ) {
		_TnResults( args.Length > 1 ? args[1..] : new string[] { "Anna=1,2", "Bob=2,1", "Carl=3,3" } );
		TournamentCurrentScorePopup popup = new TournamentCurrentScorePopup( _tnNet, _tnIds, _tnResults, args.Length > 0 ? I( args[0] ) : 5, "RACE", _tnWizards );
		Frames( 0.1f );
		_TnState( popup );
		popup.Open();
		Frames( 0.2f );
		Screen( "open" );
		popup.Close();
		Frames( 0.05f );
		_TnState( popup );
		Frames( 0.1f );
		_TnState( popup );
		// With no named specs, no player was connected, so removal is skipped.
		if ( NetPlayer.players.Count > 0 ) {
			NetPlayer.players.RemoveAt( 0 );
		}
		Frames( 0.1f );
		popup.Open();
		Frames( 0.05f );
		_TnState( popup );
		Frames( 0.1f );
		Screen( "reopened, first player gone" );
	}

	private static void _TnState( BasePopup popup ) {
		Console.WriteLine( "shown " + popup.skin.activeSelf + ", alpha " + popup.skin.GetComponent<CanvasGroup>().alpha.ToString( "0.00" ) );
	}

	private static List<NetPlayerAtStartup> _TnPlayers( string[] specs ) {
		List<NetPlayerAtStartup> players = new List<NetPlayerAtStartup>();
		for ( int i = 0; i < specs.Length; i++ ) {
			// A leading '-' is stripped before parsing but checked on the raw spec, so -Carl:25
			// becomes Carl at level 25 and is not added as connected.
			string[] spec = specs[i].TrimStart( '-' ).Split( ':' );
			string name = spec[0] == "?" ? null : spec[0];
			// An unknown "?" name gets id 0, and other names get index + 1, e.g. 3 for the third
			// spec; without a level part, the level is 1.
			NetPlayer player = new NetPlayer( name == null ? 0ul : (ulong)i + 1, spec.Length > 1 ? I( spec[1] ) : 1 );
			if ( specs[i][0] != '-' ) {
				NetPlayer.players.Add( player );
			}
			players.Add( new NetPlayerAtStartup( "P" + i, player, name, player.steamId, 0, i % 4, player.level ) );
		}
		return players;
	}

	private static void _TnResults( string[] specs ) {
		_tnResults = new Dictionary<string, List<PlayerMatchResult>>();
		List<string> names = new List<string>();
		_tnIds = new List<string>();
		_tnWizards = new List<int>();
		for ( int i = 0; i < specs.Length; i++ ) {
			// A Name=ranks entry gets a P id and a name, while bare ranks get a C id and no
			// NetPlayer; e.g. "1,1,2" at index 0 becomes C0 with results 1, 1 and 2.
			string[] parts = specs[i].Split( '=' );
			if ( parts.Length > 1 ) {
				names.Add( parts[0] );
			}
			_tnIds.Add( ( parts.Length > 1 ? "P" : "C" ) + i );
			_tnWizards.Add( i % 4 );
			_tnResults[_tnIds[i]] = new List<PlayerMatchResult>();
			// parts[^1] is the rank list whether or not a name precedes it.
			foreach ( string rank in parts[^1].Split( ',' ) ) {
				_tnResults[_tnIds[i]].Add( new PlayerMatchResult( I( rank ) ) );
			}
		}
		// Only named entries reach _TnPlayers, whose indices restart at 0, so its P ids need not
		// match the ones in _tnIds.
		_tnNet = _TnPlayers( names.ToArray() );
	}
}
