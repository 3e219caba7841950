using System;
using System.Linq;
using Steamworks;
using TMPro;
using UnityEngine;

public static partial class Program {
	// message-popup [title] [message]
	private static void MessagePopup( string[] args ) {
		MessagePopup popup = new MessagePopup( args.Length > 0 ? args[0] : "Notice", args.Length > 1 ? args[1] : "Something happened." );
		int closes = 0;
		popup.close += ( BasePopup p ) => closes++;
		popup.Open();
		Screen( "open" );
		Key( KeyCode.Return );
		Key( KeyCode.Return );
		Screen( "CONTINUE twice: close raised " + closes + " time(s), " + _Skins() );
	}

	// game-info-button-popup [seconds to show the screen at...]
	private static void GameInfoButtonPopup( string[] args ) {
		GameInfoButtonPopup popup = new GameInfoButtonPopup();
		popup.close += ( BasePopup p ) => Console.WriteLine( "close at " + Time.realtimeSinceStartup.ToString( "0.00" ) + " s" );
		popup.Open();
		foreach ( string time in args.Length > 0 ? args : new string[] { "0", "0.15", "0.3", "5", "5.2", "5.4" } ) {
			Frames( F( time ) - Time.realtimeSinceStartup );
			Screen( "popup" );
		}
	}

	// host-migration-popup [seconds until Close] [seconds to run]
	private static void HostMigrationPopup( string[] args ) {
		float closeAt = args.Length > 0 ? F( args[0] ) : 1f;
		HostMigrationPopup popup = new HostMigrationPopup();
		popup.minTimeVisible += () => Console.WriteLine( Time.realtimeSinceStartup.ToString( "0.00" ) + " s minTimeVisible" );
		popup.close += ( BasePopup p ) => Console.WriteLine( Time.realtimeSinceStartup.ToString( "0.00" ) + " s close" );
		popup.Open();
		Screen( "open" );
		GameObject icon = popup.skin.transform.Find( "HostDropped/Image" ).gameObject;
		TextMeshProUGUI text = popup.skin.transform.Find( "HostDropped/TextFront" ).GetComponent<TextMeshProUGUI>();
		string shown = null;
		while ( Time.realtimeSinceStartup < ( args.Length > 1 ? F( args[1] ) : 4f ) ) {
			EngineHost.Step( _FRAME );
			popup.Update();
			if ( closeAt >= 0 && Time.realtimeSinceStartup >= closeAt ) {
				Console.WriteLine( Time.realtimeSinceStartup.ToString( "0.00" ) + " s Close called" );
				popup.Close();
				closeAt = -1;
			}
			string now = "\"" + text.text + "\" icon " + ( icon.activeSelf ? "on" : "off" ) + ( popup.skin.activeSelf ? "" : ", popup hidden" );
			if ( now != shown ) {
				Console.WriteLine( Time.realtimeSinceStartup.ToString( "0.00" ) + " s " + now );
				shown = now;
			}
		}
	}

	// pc-dlc [add-on name] [mapping id: a number is not a string]
	private static void PcDlc( string[] args ) {
		Console.WriteLine( "CheckDLC: [" + string.Join( ", ", DLCManager.instance.CheckDLC() ) + "]" );
		DLCManager.instance.OpenStore();
		Screen( "OpenStore" );
		Key( KeyCode.Return );
		Screen( "CONTINUE, " + _Skins() );
		string name = args.Length > 0 ? args[0] : "EXTRA";
		string idText = args.Length > 1 ? args[1] : "7";
		object id = int.TryParse( idText, out int number ) ? number : idText;
		DLCManager.instance.AddDLCMapping( name, id );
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
		for ( uint appId = 1001; appId <= 1008; appId++ ) {
			SteamHost.AddDLC( appId, "Add-on " + appId );
		}
	}

	// steam-dlc [overlay on|off for each store visit]
	private static void SteamDlc( string[] args ) {
		DLCManager.instance.returnFromStore += () => Console.WriteLine( "returnFromStore, owned: [" + string.Join( ", ", DLCManager.instance.ownedDLC ) + "]" );
		Console.WriteLine( "CheckDLC: [" + string.Join( ", ", DLCManager.instance.CheckDLC() ) + "]" );
		foreach ( string state in args.Length > 0 ? args : new string[] { "off", "on" } ) {
			SteamHost.overlayEnabled = state == "on";
			DLCManager.instance.OpenStore();
			Screen( "OpenStore, overlay " + state + ", store page: " + ( SteamHost.lastWebPage ?? "none" ) );
			if ( SteamHost.overlayEnabled ) {
				SteamHost.CloseOverlay();
			} else {
				Key( KeyCode.Return );
			}
			Screen( ( SteamHost.overlayEnabled ? "overlay closed, " : "CONTINUE, " ) + _Skins() );
		}
	}

	private static string _Skins() {
		return "popup skins left: " + EngineHost.roots.First( g => g.name == "Popups" ).transform.childCount;
	}
}
