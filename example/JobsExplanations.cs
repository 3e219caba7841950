/*
 * Jobs for the two explanation popups. ExplanationPopup opens one explanation for a keyboard
 * controller and sends CONTINUE during the slide-in. It then continues, invites or clicks, and
 * prints whether explanations stay enabled in the manager and in the player stats.
 * ExplanationOverviewPopup turns pages left and right. After each turn, _ExPage prints the lit
 * pagination dot, the sounds under the AudioManager and the page centred in view. _exShown makes
 * each page's full tree print only once across calls.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public static partial class Program {
	// explanation-popup [explanation id] [continue|invite|click]
	private static void ExplanationPopup( string[] args ) {
		string[] a = _Args( args, Explanation.MULTIPLAYER_PUZZLE_NORMAL, "continue" );
		string how = a[1];
		// INVITE has no default key, so I is mapped to it here.
		MonoBehaviourSingleton<InputManager>.instance.MapInput( "KEYBOARD", KeyCode.I.ToString(), "INVITE" );
		ExplanationPopup popup = new ExplanationPopup( a[0], new List<AbstractGameController> { new AbstractGameController( "KEYBOARD" ) } );
		popup.close += ( BasePopup closed ) => Console.WriteLine( "--- close raised" );
		popup.Open();
		Frames( 0.5f );
		Screen( "sliding in" );
		_Act( "CONTINUE" );
		Frames( 0.5f );
		Screen( "slid in (CONTINUE during the slide was ignored)" );
		// "click" hits the popup skin itself; otherwise the job presses I (mapped to INVITE above)
		// or the key bound to CONTINUE.
		if ( how == "click" ) {
			EngineHost.Click( popup.skin );
		} else {
			Key( how == "invite" ? KeyCode.I : _Bound( "CONTINUE" ) );
		}
		Frames( 1.1f );
		Console.WriteLine( how + ": shown " + popup.skin.activeSelf + ", explanations on " + Singleton<ExplanationManager>.instance.explanationsEnabled + ", in player stats " + _PlayerStats().explanationsEnabled );
	}

	// explanation-overview-popup [controller id] [moves: R, L] [back|click]
	private static void ExplanationOverviewPopup( string[] args ) {
		string[] a = _Args( args, "KEYBOARD", "LRRRRL", "back" );
		string controllerId = a[0];
		if ( controllerId != "KEYBOARD" ) {
			// Any other controller id stands for a gamepad.
			MonoBehaviourSingleton<ControllerManager>.instance.SetDeviceForControllerId( controllerId, new InControl.InputDevice( "GAMEPAD" ) );
		}
		ExplanationOverviewPopup popup = new ExplanationOverviewPopup( controllerId );
		popup.close += ( BasePopup closed ) => closed.Cleanup();
		popup.Open();
		Frames( 0.1f );
		_ExPage( popup, "open" );
		// Each character of the moves string is one page turn: L sends LEFT, and any other
		// character sends RIGHT.
		foreach ( char move in a[1] ) {
			_Act( move == 'L' ? "LEFT" : "RIGHT" );
			Frames( 0.3f );
			_ExPage( popup, move == 'L' ? "left" : "right" );
		}
		if ( a[2] == "click" ) {
			EngineHost.Click( WBTools.FindChildByName( popup.skin, "Back" ) );
		} else {
			_Act( "BACK" );
		}
		Screen( "closed" );
	}

	// The lit dot, the sounds playing and the page in view (in full the first time).
	private static void _ExPage( BasePopup popup, string title ) {
		string line = "--- " + title + ": dots ";
		foreach ( Transform dot in _ExChildren( WBTools.FindChildByName( popup.skin, "Pagination" ) ) ) {
			line += WBTools.FindChildByName( dot.gameObject, "Active" ).activeSelf ? "*" : "o";
		}
		line += ", sounds:";
		foreach ( Transform sound in _ExChildren( MonoBehaviourSingleton<AudioManager>.instance.gameObject ) ) {
			line += " " + sound.name;
		}
		foreach ( Transform page in _ExChildren( WBTools.FindChildByName( popup.skin, "ScrollComponent" ) ) ) {
			// A page whose x position is within 1 unit of 0 counts as in view; a page without a
			// Title child is reported as controls.
			if ( Mathf.Abs( page.position.x ) < 1 ) {
				GameObject pageTitle = WBTools.FindChildByName( page.gameObject, "Title" );
				Console.WriteLine( line + ", page in view: " + ( pageTitle != null ? pageTitle.GetComponent<TMPro.TextMeshProUGUI>().text : "controls" ) );
				// HashSet.Add returns false for a page already recorded, so each page's tree
				// prints at most once while the static set lives.
				if ( _exShown.Add( page ) ) {
					_Print( page, 1 );
				}
			}
		}
	}

	private static HashSet<Transform> _exShown = new HashSet<Transform>();

	/// <summary>
	/// Collects only the direct children, by index; grandchildren are not included.
	/// </summary>
	private static List<Transform> _ExChildren( GameObject parent ) {
		List<Transform> children = new List<Transform>();
		for ( int i = 0; i < parent.transform.childCount; i++ ) {
			children.Add( parent.transform.GetChild( i ) );
		}
		return children;
	}
}
