/*
 * A job that opens the key-binding popup and walks through one rebinding. It selects a row, enters
 * edit mode and presses a key, confirms, tries Mouse0 and Escape, chooses Reset, rebinds and
 * leaves. A second input layer records every positive action whose id doesn't end in KEYBOARD. The
 * final presses therefore show which action the old and new keys trigger once the popup is gone.
 * _KbRows prints a slice of rows with selection, texts and edit state.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public static partial class Program {
	// keybinding-popup [row index] [key] | keybinding-popup show
	private static void KeybindingPopup( string[] args ) {
		List<KeybindingItemSelectModel> mapping = _PlayerStats().keyMapping;
		KeybindingPopup popup = new KeybindingPopup();
		popup.close += ( BasePopup closed ) => {
			Console.WriteLine( "--- closed, user saved" );
			closed.Cleanup();
		};
		popup.Open();
		string heard = string.Empty;
		// Records ids only on press (value > 0), and drops ids ending in KEYBOARD so the record
		// lists only actions.
		Singleton<InputActionManager>.instance.GetNewInputLayer().action += ( string id, float value ) => heard += value > 0 && !id.EndsWith( "KEYBOARD" ) ? id + " " : string.Empty;
		Frames( 0.1f );
		_KbRows( popup, "open", 0, 99 );
		// With "show", the job stops after printing every row; count 99 is clipped to the row
		// count.
		if ( args.Length > 0 && args[0] == "show" ) {
			return;
		}
		string[] a = _Args( args, "1", "K" );
		int row = I( a[0] );
		KeyCode key = Enum.Parse<KeyCode>( a[1], true );
		_Act( "DOWN", row );
		_Act( "CONTINUE" );
		Frames( 0.1f );
		_KbRows( popup, "CONTINUE on row " + row, row, 1 );
		Frames( 0.25f );
		_KbRows( popup, "0.25 s later", row, 1 );
		Key( key );
		_KbRows( popup, key + " pressed and released", row, 1 );
		_Act( "CONTINUE" );
		Frames( 0.1f );
		Key( KeyCode.Mouse0 );
		_KbRows( popup, "CONTINUE, Mouse0", row, 1 );
		Key( KeyCode.Escape );
		_KbRows( popup, "Escape", row, 1 );
		// Moving down mapping.Count - row from the selected row lands on index mapping.Count, one
		// past the last mapping row; e.g. row 1 of 10 moves 9 steps to index 10, which the next
		// title calls Reset.
		_Act( "DOWN", mapping.Count - row );
		_Act( "CONTINUE" );
		Frames( 0.1f );
		_KbRows( popup, "Reset chosen", 0, 99 );
		// Read after Reset, so it holds whatever binding the reset left on the row, for the final
		// comparison.
		KeyCode old = mapping[row].inputId;
		_Act( "UP", mapping.Count - row );
		_Act( "CONTINUE" );
		Frames( 0.1f );
		Key( key );
		_KbRows( popup, "rebound again", row, 1 );
		_Act( "BACK" );
		foreach ( KeyCode pressed in new KeyCode[] { old, key } ) {
			heard = string.Empty;
			Key( pressed );
			Console.WriteLine( "key " + pressed + " gives: " + heard );
		}
	}

	private static void _KbRows( BasePopup popup, string title, int first, int count ) {
		Console.WriteLine( "--- " + title );
		Transform content = popup.skin.transform.Find( "Content" );
		// Math.Min clips the range to the rows that exist, so count 99 prints from first to the
		// end.
		for ( int i = first; i < Math.Min( first + count, content.childCount ); i++ ) {
			Transform row = content.GetChild( i );
			Transform editing = row.Find( "KeyEditable" );
			Console.WriteLine( "  " + i + ( row.Find( "Selected" ).gameObject.activeSelf ? " > " : "   " ) + _KbText( row, "ActionName" ).PadRight( 12 ) + _KbText( row, "Label" ) + _KbText( row, "Key/KeyName" )
				+ ( editing != null && editing.gameObject.activeSelf ? " editing \"" + _KbText( row, "KeyEditable/KeyName" ) + "\"" : "" ) + ( row.gameObject.activeSelf ? "" : " (scrolled out)" ) );
		}
	}

	private static string _KbText( Transform row, string path ) {
		Transform label = row.Find( path );
		// A missing child gives an empty string, so absent texts add nothing to the line.
		return label != null ? label.GetComponent<TextMeshProUGUI>().text : string.Empty;
	}
}
