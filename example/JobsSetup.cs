/*
 * Jobs that build setup objects from their factories with values taken from the arguments, then
 * print them with _Show. They cover game modes, match flows, spell pickers, spell container
 * spawners, world curse spawners and scenery. _Show prints a value's own ToString when it has one.
 * Otherwise it spells out collections and public fields and properties, recursing into each.
 */
using System;
using System.Collections;
using System.Reflection;
using UnityEngine;

public static partial class Program {
	// [raceHeight delay speed lives brickLimit puzzleMin puzzleMax time]
	private static void GameModes( string[] args ) {
		// A fixed seed, so any factory drawing random values prints the same on every run.
		UnityEngine.Random.InitState( 1 );
		string[] a = _Args( args, "40", "60", "0.2", "3", "-1", "10", "15", "-1" );
		PuzzleGameModeFactory puzzle = new PuzzleGameModeFactory( I( a[5] ), I( a[6] ), F( a[7] ) ) { startSpell = "FAST" };
		// puzzle appears twice, so the same factory creates two game modes in a row.
		AbstractGameModeFactory[] factories = {
			new RaceGameModeFactory( F( a[0] ), F( a[1] ), F( a[2] ) ), new SurvivalGameModeFactory( I( a[3] ), I( a[4] ) ), puzzle, puzzle,
			new EndlessSurvivalGameModeFactory( I( a[3] ) ), new SinglePlayerSurvivalGameModeFactory( 33, I( a[3] ) ),
			new SinglePlayerPuzzleGameModeFactory( 33, 20.5f, I( a[3] ) ), new GameModeFactory<RaceGameMode>()
		};
		foreach ( AbstractGameModeFactory factory in factories ) {
			Console.WriteLine( _Show( factory.CreateGameMode() ) + "\n  by " + _Show( factory ) );
		}
	}

	// [gameType cupType targetScore]
	private static void MatchFlow( string[] args ) {
		string[] a = _Args( args, "MULTIPLAYER_LOCAL", "RACE" );
		// The cup constructor depends on the argument count: with three arguments, targetScore is
		// passed; otherwise the one-argument form is used.
		CupMatchFlowControllerFactory cup = args.Length > 2 ? new CupMatchFlowControllerFactory( a[1], I( a[2] ) ) : new CupMatchFlowControllerFactory( a[1] );
		Console.WriteLine( _Show( new SingleMatchFlowFactory().CreateController( a[0] ) ) + "\n" + _Show( cup.CreateController( a[0] ) ) );
	}

	// [spell ...]; none gives null
	private static void SpellPickers( string[] args ) {
		// With no arguments, every spell picker factory gets null.
		string[] spells = args.Length > 0 ? args : null;
		ISpellPickerFactory[] factories = {
			new OrderedSpellPickerFactory( spells ), new InstantSpellPickerFactory( spells ), new InvisibleSpellPickerFactory( spells ),
			new RubberBandingSpellPickerFactory( new[] {
				new SpellSetRuleFactory( new AbstractConditionFactory(), new SpellSet( "IVY" ) ), new SpellSetRuleFactory( null, new SpellSet( "SLOW" ) )
			} )
		};
		GameModel model = new GameModel();
		foreach ( ISpellPickerFactory factory in factories ) {
			Console.WriteLine( _Show( factory.CreateSpellPicker( model ) ) );
		}
	}

	// [players extraPerPlayer targetHeight]
	private static void SpellContainerSpawners( string[] args ) {
		string[] a = _Args( args, "4", "0.25", "30" );
		SpellContainerSpawnerFactory[] factories = { new SpellContainerSpawnerFactory( 9, -1, F( a[1] ) ), new MoveDownSpellContainerSpawnerFactory( F( a[1] ) ), new TargetHeightSpellContainerSpawnerFactory() };
		foreach ( SpellContainerSpawnerFactory factory in factories ) {
			// Each spawner gets a fresh TowerHeightModel, the player count a[0] and a target
			// height a[2].
			Console.WriteLine( _Show( factory.CreateSpellContainerSpawner( new TowerHeightModel(), I( a[0] ), new DataModelFloat( F( a[2] ) ) ) ) );
		}
	}

	// [seedMin seedMax timeMin timeMax]
	private static void WorldCurses( string[] args ) {
		string[] a = _Args( args, "0", "0", "10", "20" );
		WorldCurseWaveDifficultyLevel[] levels = { new WorldCurseWaveDifficultyLevel( 3, "MIST", "ICE" ) };
		// WorldCurseSpawnerFactory takes the times before the seeds, so a[2] and a[3] come ahead
		// of a[0] and a[1].
		AbstractWorldCurseSpawnerFactory[] factories = { new WorldCurseSpawnerFactory( levels, I( a[2] ), I( a[3] ), I( a[0] ), I( a[1] ) ), new BrickCountWorldCurseSpawnerFactory( levels, I( a[0] ), I( a[1] ) ) };
		foreach ( AbstractWorldCurseSpawnerFactory factory in factories ) {
			// Reset runs in the loop increment, after each create, so each factory prints three
			// spawners with a reset between each.
			for ( int i = 0; i < 3; i++, factory.Reset() ) {
				Console.WriteLine( _Show( factory.CreateWorldCurseSpawner() ) );
			}
		}
	}

	// [id ...]
	private static void Scenery( string[] args ) {
		SceneryFactory factory = new SceneryFactory();
		Scenery[] registered = { new Scenery( "TREE", new Vector3( -3, 0 ) ), new Scenery( "ROCK", new Vector3( 4, 1 ) ) };
		factory.RegisterScenery( "KEYBOARD", registered );
		foreach ( string id in _Args( args, "KEYBOARD", "JOYSTICK_1" ) ) {
			// JOYSTICK_1 was never registered, so its result shows what an unknown id gives. The
			// clones part prints only for a non-empty result, and compares the first item with the
			// registered one by reference.
			Scenery[] scenery = factory.CreateScenery( id );
			Console.WriteLine( id + ": " + _Show( scenery ) + ( scenery.Length > 0 ? ", clones: " + ( scenery[0] != registered[0] ) : "" ) );
		}
		// Registering KEYBOARD a second time prints the ArgumentException message if one is
		// thrown.
		try {
			factory.RegisterScenery( "KEYBOARD", registered );
		} catch ( ArgumentException exception ) {
			Console.WriteLine( "again: " + exception.Message );
		}
	}

	// Public values, lists and nested objects spelled out.
	private static string _Show( object value ) {
		string text = value == null ? "-" : value.ToString();
		// A ToString equal to the full type name means there is no override, and only then is the
		// value taken apart. Null prints "-" and returns here, because "-" differs from the null
		// type name.
		if ( text != value?.GetType().ToString() ) {
			return text;
		}
		text = "";
		// Collections print as [a, b], with each item going through _Show, so nested lists and
		// objects recurse.
		if ( value is IEnumerable items ) {
			foreach ( object item in items ) {
				text += ( text.Length > 0 ? ", " : "" ) + _Show( item );
			}
			return "[" + text + "]";
		}
		// Each public instance field and property prints as name=value, in the order reflection
		// returns them.
		foreach ( MemberInfo member in value.GetType().GetMember( "*", MemberTypes.Field | MemberTypes.Property, BindingFlags.Public | BindingFlags.Instance ) ) {
			text += " " + member.Name + "=" + _Show( member is FieldInfo field ? field.GetValue( value ) : ( (PropertyInfo)member ).GetValue( value ) );
		}
		return value.GetType().Name + " {" + text + " }";
	}
}
