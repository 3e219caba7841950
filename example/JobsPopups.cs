/*
 * Jobs for single popups and the DLC store. MessagePopup counts close events over two CONTINUE
 * presses. GameInfoButtonPopup samples its popup at given real-time points. HostMigrationPopup
 * prints only when the popup's text, icon or visibility changes, and calls Close once at a chosen
 * time. PcDlc and SteamDlc open the store, leave it and test DLC mappings; the Steam job runs
 * after _StartSteam has registered eight add-ons. _Skins counts the skins left under the Popups
 * root.
 */
using System;
using System.Linq;
using Steamworks;
using TMPro;
using UnityEngine;

public static partial class Program {
	// message-popup [title] [message]
	private static void MessagePopup( string[] args ) {
		string[] a = _Args( args, "Notice", "Something happened." );
		MessagePopup popup = new MessagePopup( a[0], a[1] );
		int closes = 0;
		popup.close += ( BasePopup p ) => closes++;
		popup.Open();
		Screen( "open" );
		_Act( "CONTINUE" );
		_Act( "CONTINUE" );
		Screen( "CONTINUE twice: close raised " + closes + " time(s), " + _Skins() );
	}

	// game-info-button-popup [seconds to show the screen at...]
	private static void GameInfoButtonPopup( string[] args ) {
		GameInfoButtonPopup popup = new GameInfoButtonPopup();
		popup.close += ( BasePopup p ) => Console.WriteLine( "close at " + _Now() + " s" );
		popup.Open();
		foreach ( string time in args.Length > 0 ? args : new string[] { "0", "0.15", "0.3", "5", "5.2", "5.4" } ) {
			// Times are absolute: each step runs frames for the gap between the target and the
			// current real time; e.g. after 0.15, the target 0.3 gives 0.15 s of frames.
			Frames( F( time ) - Time.realtimeSinceStartup );
			Screen( "popup" );
		}
	}

	// host-migration-popup [seconds until Close] [seconds to run]
	private static void HostMigrationPopup( string[] args ) {
		string[] a = _Args( args, "1", "4" );
		float closeAt = F( a[0] );
		HostMigrationPopup popup = new HostMigrationPopup();
		popup.minTimeVisible += () => Console.WriteLine( _Now() + " s minTimeVisible" );
		popup.close += ( BasePopup p ) => Console.WriteLine( _Now() + " s close" );
		popup.Open();
		Screen( "open" );
		GameObject icon = popup.skin.transform.Find( "HostDropped/Image" ).gameObject;
		TextMeshProUGUI text = popup.skin.transform.Find( "HostDropped/TextFront" ).GetComponent<TextMeshProUGUI>();
		string shown = null;
		// Frames are stepped here one at a time, and popup.Update is called after each step.
		while ( Time.realtimeSinceStartup < F( a[1] ) ) {
			EngineHost.Step( _FRAME );
			popup.Update();
			// Setting closeAt to -1 after the call makes Close run only once; a negative first
			// argument never closes the popup.
			if ( closeAt >= 0 && Time.realtimeSinceStartup >= closeAt ) {
				Console.WriteLine( _Now() + " s Close called" );
				popup.Close();
				closeAt = -1;
			}
			string now = "\"" + text.text + "\" icon " + ( icon.activeSelf ? "on" : "off" ) + ( popup.skin.activeSelf ? "" : ", popup hidden" );
			// shown keeps the last printed state, so only changes are printed.
			if ( now != shown ) {
				Console.WriteLine( _Now() + " s " + now );
				shown = now;
			}
		}
	}

	// pc-dlc [add-on name] [mapping id: a number is not a string]
	private static void PcDlc( string[] args ) {
		Console.WriteLine( "CheckDLC: [" + string.Join( ", ", DLCManager.instance.CheckDLC() ) + "]" );
		DLCManager.instance.OpenStore();
		Screen( "OpenStore" );
		_Act( "CONTINUE" );
		Screen( "CONTINUE, " + _Skins() );
		string[] a = _Args( args, "EXTRA", "7" );
		string name = a[0], idText = a[1];
		// A whole number becomes a boxed int and anything else stays a string, so the mapping can
		// be tried with both id types.
		object id = int.TryParse( idText, out int number ) ? number : idText;
		DLCManager.instance.AddDLCMapping( name, id );
		// A second mapping for the same name shows whether the first was kept: ArgumentException
		// means it was kept, and no exception means the name is still free.
		try {
			DLCManager.instance.AddDLCMapping( name, "PROBE" );
			Console.WriteLine( "AddDLCMapping( " + name + ", " + id.GetType().Name + " " + idText + " ): ignored, the name is still free" );
		} catch ( ArgumentException e ) {
			Console.WriteLine( "AddDLCMapping( " + name + ", " + id.GetType().Name + " " + idText + " ): kept; mapping the name again: " + e.Message );
		}
	}

	// The Steam client, with the app's add-ons, runs before the game starts.
	private static void _StartSteam() {
		SteamHost.Start();
		// App ids 1001 to 1008 inclusive, eight add-ons in all.
		for ( uint appId = 1001; appId <= 1008; appId++ ) {
			SteamHost.AddDLC( appId, "Add-on " + appId );
		}
	}

	// steam-dlc [overlay on|off for each store visit]
	private static void SteamDlc( string[] args ) {
		DLCManager.instance.returnFromStore += () => Console.WriteLine( "returnFromStore, owned: [" + string.Join( ", ", DLCManager.instance.ownedDLC ) + "]" );
		Console.WriteLine( "CheckDLC: [" + string.Join( ", ", DLCManager.instance.CheckDLC() ) + "]" );
		// Each argument is one store visit; by default the job visits with the overlay off, then
		// on.
		foreach ( string state in args.Length > 0 ? args : new string[] { "off", "on" } ) {
			SteamHost.overlayEnabled = state == "on";
			DLCManager.instance.OpenStore();
			Screen( "OpenStore, overlay " + state + ", store page: " + ( SteamHost.lastWebPage ?? "none" ) );
			// With the overlay on, the store is left by closing the overlay; with it off, by
			// CONTINUE on the popup.
			if ( SteamHost.overlayEnabled ) {
				SteamHost.CloseOverlay();
			} else {
				_Act( "CONTINUE" );
			}
			Screen( ( SteamHost.overlayEnabled ? "overlay closed, " : "CONTINUE, " ) + _Skins() );
		}
	}

	private static string _Skins() {
		GameObject popups = EngineHost.roots.FirstOrDefault( g => g.name == "Popups" );
		// When there is no Popups root, the count is 0.
		return "popup skins left: " + ( popups == null ? 0 : popups.transform.childCount );
	}
}
