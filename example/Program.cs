using System;
using System.Globalization;
using System.Reflection;
using TMPro;
using UnityEngine;

// Does the engine's part for each job: creates the start, steps frames, presses keys, clicks, and
// prints what is on screen. The jobs are the methods of the Jobs*.cs files, named after the job.
public static partial class Program {
	private const float _FRAME = 1f / 30f;

	public static int Main( string[] args ) {
		MethodInfo job = args.Length > 0 ? typeof( Program ).GetMethod( _MethodName( args[0] ), BindingFlags.NonPublic | BindingFlags.Static ) : null;
		if ( job == null ) {
			Console.WriteLine( "usage: dotnet run --project example -- <job> [arguments]; see README.md for the jobs" );
			return 1;
		}
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
		if ( job.Name == "SteamDlc" ) {
			_StartSteam();
		}
		new GameObject( "GameStart" ).AddComponent<GameStart>();
		job.Invoke( null, new object[] { args[1..] } );
		return 0;
	}

	// "game-modes" -> "GameModes"
	private static string _MethodName( string job ) {
		string name = string.Empty;
		foreach ( string part in job.Split( '-' ) ) {
			name += part.Length > 0 ? char.ToUpperInvariant( part[0] ) + part.Substring( 1 ) : string.Empty;
		}
		return name;
	}

	private static void Frames( float seconds ) {
		for ( float time = 0; time < seconds - 0.0001f; time += _FRAME ) {
			EngineHost.Step( _FRAME );
		}
	}

	private static void Key( KeyCode key ) {
		EngineHost.Press( key );
		EngineHost.Step( _FRAME );
		EngineHost.Release( key );
		EngineHost.Step( _FRAME );
	}

	// Presses the key bound to the action in the saved key mapping, times over.
	private static void _Act( string actionId, int times = 1 ) {
		for ( int i = 0; i < times; i++ ) {
			Key( _Bound( actionId ) );
		}
	}

	private static KeyCode _Bound( string actionId ) {
		return _PlayerStats().keyMapping.Find( model => model.id == actionId ).inputId;
	}

	private static PlayerStats _PlayerStats() {
		return Singleton<SaveDataManager>.instance.GetSaveModel<PlayerStats>( "PS" );
	}

	private static float F( string text ) {
		return float.Parse( text, CultureInfo.InvariantCulture );
	}

	private static int I( string text ) {
		return int.Parse( text, CultureInfo.InvariantCulture );
	}

	// The job's arguments, with the defaults in place of those not given.
	private static string[] _Args( string[] args, params string[] defaults ) {
		string[] values = args.Length > defaults.Length ? args : defaults;
		Array.Copy( args, values, args.Length );
		return values;
	}

	private static string _Now() {
		return Time.realtimeSinceStartup.ToString( "0.00" );
	}

	// Every active object on screen with its position and text.
	private static void Screen( string title ) {
		Console.WriteLine( "--- " + title + " (t = " + _Now() + " s)" );
		foreach ( GameObject root in EngineHost.roots ) {
			_Print( root.transform, 0 );
		}
	}

	private static void _Print( Transform transform, int depth ) {
		if ( !transform.gameObject.activeSelf ) {
			return;
		}
		string line = new string( ' ', depth * 2 ) + transform.gameObject.name + " " + transform.position;
		TextMeshProUGUI label = transform.gameObject.GetComponent<TextMeshProUGUI>();
		if ( label != null && !string.IsNullOrEmpty( label.text ) ) {
			line += " \"" + label.text + "\"";
		}
		Console.WriteLine( line );
		for ( int i = 0; i < transform.childCount; i++ ) {
			_Print( transform.GetChild( i ), depth + 1 );
		}
	}
}
