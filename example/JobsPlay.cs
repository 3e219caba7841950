/*
 * Jobs that run gameplay pieces frame by frame and print the scene. ControllableWizard spawns a
 * wizard on Stage, and optionally a second one on PeerStage for a connected peer. It holds RIGHT
 * while sampling speed, then nudges, casts spells and dies; _Stage lists every Stage root's direct
 * children and the playing sounds. Firework checks a seeded firework. PauseResumeEffects runs
 * pause and resume effects with or without a controller. SinglePlayerGame checks how finishing the
 * BASK controller ends a single-player game, optionally after Cleanup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Networking;

public static partial class Program {
	// controllable-wizard [seconds holding RIGHT] [connected peer's controller id]
	private static void ControllableWizard( string[] args ) {
		GameObject stage = new GameObject( "Stage" );
		// A second argument connects to the network hub and builds a peer wizard under that
		// controller id, on an input layer with no override.
		if ( args.Length > 1 ) {
			NetworkHub.Connect();
			_Wizard( new GameObject( "PeerStage" ), new InputActionLayer( InputOverride.NONE ), args[1] );
		}
		ControllableWizard wizard = _Wizard( stage, Singleton<InputActionManager>.instance.GetNewInputLayer(), "KEYBOARD" );
		// Stage was created empty, so its first child is the view _Wizard instantiated under it.
		Transform view = stage.transform.GetChild( 0 );
		EngineHost.Press( _Bound( "RIGHT" ) );
		// Frame count is seconds * 30 rounded to the nearest whole number; e.g. 2 s gives 60
		// frames, with reports at frames 15, 30, 45 and 60. Speed is the x distance moved in the
		// last frame, times 30.
		for ( int frame = 1; frame <= ( args.Length > 0 ? F( args[0] ) : 1f ) * 30 + 0.5f; frame++ ) {
			float last = view.position.x;
			EngineHost.Step( _FRAME );
			if ( frame % 15 == 0 ) {
				_Stage( "holding RIGHT " + frame / 30f + " s, speed " + ( ( view.position.x - last ) * 30 ).ToString( "0.00" ) );
			}
		}
		EngineHost.Release( _Bound( "RIGHT" ) );
		Frames( 2f );
		// NUDGE_LEFT is sent twice with no frames between, and each state is printed; the third
		// print follows 0.3 s of frames.
		_Act( "NUDGE_LEFT" );
		_Stage( "NUDGE_LEFT" );
		_Act( "NUDGE_LEFT" );
		_Stage( "NUDGE_LEFT again" );
		Frames( 0.3f );
		_Stage( "trail ended" );
		_Act( "ACTIVATE_SPELL" );
		Frames( 0.3f );
		_Stage( "ACTIVATE_SPELL" );
		// These three actions go out back to back with no print between, so their effects show
		// only in the print after Die.
		foreach ( string action in new[] { "ACTIVATE_SPELL_DARK", "PLAYER_OVERVIEW", "ROTATE_RIGHT" } ) {
			_Act( action );
		}
		Frames( 1f );
		wizard.Die();
		_Stage( "Die" );
	}

	private static ControllableWizard _Wizard( GameObject stage, InputActionLayer layer, string controllerId ) {
		GameObject view = ResourceManager.instance.InstantiateByName( "WIZARD", Vector3.zero, stage );
		ControllableWizard wizard = new ControllableWizard( view, layer, controllerId );
		stage.AddComponent<UpdateHandler>().update += wizard.Update;
		// Every animation event of the inner Wizard object is printed with its stage name, so peer
		// events can be told apart.
		view.transform.Find( "WizardObject/Wizard" ).GetComponent<AnimationEventHandler>().animationEvent += ( string name ) => Console.WriteLine( "  " + stage.name + " animation " + name );
		return wizard;
	}

	private static void _Stage( string title ) {
		Console.WriteLine( "--- " + title );
		// GetComponentsInChildren returns all descendants, and the parent test keeps only direct
		// children of roots whose names end in Stage.
		foreach ( Transform child in EngineHost.roots.Where( root => root.name.EndsWith( "Stage" ) ).SelectMany( root => root.GetComponentsInChildren<Transform>().Where( t => t.parent == root.transform ) ) ) {
			Console.WriteLine( "  " + child.parent.name + "/" + child.name + " " + child.position + " scale " + child.localScale + ( child.Find( "End" ) ? " End " + child.Find( "End" ).localPosition : "" ) );
		}
		Console.WriteLine( "  ghosts " + EngineHost.roots.Count( root => root.name == "WIZARD" ) );
		_Print( MonoBehaviourSingleton<AudioManager>.instance.transform, 1 );
	}

	// firework [random seed]
	private static void Firework( string[] args ) {
		// A fixed seed, 1 by default, makes the firework repeat from run to run.
		UnityEngine.Random.InitState( args.Length > 0 ? I( args[0] ) : 1 );
		GameObject container = new GameObject( "Fireworks" );
		Firework firework = new Firework( container );
		container.AddComponent<UpdateHandler>().update += firework.Update;
		firework.complete += ( Firework done ) => Screen( "complete" );
		// Each screen is printed before its wait, so the samples fall at 0, 0.5 and 1.1 s.
		foreach ( float seconds in new[] { 0.5f, 0.6f, 1f } ) {
			Screen( "firework" );
			Console.WriteLine( "particles playing " + container.GetComponentInChildren<ParticleSystem>().isPlaying );
			Frames( seconds );
		}
	}

	// pause-resume-effects [none (no controller)]
	private static void PauseResumeEffects( string[] args ) {
		// Any argument leaves the controller null, so both effects are injected with nothing.
		SinglePlayerLocalGameController game = args.Length > 0 ? null : new SinglePlayerLocalGameController( "GAME" );
		AbstractEffect pause = new PauseGamePlayControllerEffect(), resume = new ResumeGamePlayControllerEffect();
		InjectionUtil.Inject( game, pause );
		InjectionUtil.Inject( game, resume );
		// The clone of resume runs between pause and the original resume. It is told apart only by
		// reference, so its label gets " clone".
		foreach ( AbstractEffect effect in new[] { pause, resume.Clone(), resume } ) {
			effect.Start();
			Console.Write( effect.GetType().Name + ( effect == pause || effect == resume ? "" : " clone" ) + ": finished at once " + effect.finished );
			Frames( 1f );
			Console.WriteLine( ", time scale " + Time.timeScale + ", 1 s later game time " + Time.time.ToString( "0.00" ) );
		}
	}

	// single-player-game [own|given|cleanup]
	private static void SinglePlayerGame( string[] args ) {
		SinglePlayerLocalGameController game = new SinglePlayerLocalGameController( "GAME" );
		// With "given", a BASK controller is supplied through customStateControllers before Init;
		// otherwise the game's own BASK controller is used.
		if ( args.Contains( "given" ) ) {
			game.customStateControllers = new Dictionary<string, object> { { "BASK", new SinglePlayerBaskController( false, true, false ) } };
		}
		game.gameFinished += () => Console.WriteLine( "gameFinished raised" );
		game.Init();
		SinglePlayerBaskController bask = (SinglePlayerBaskController) game.GetStateController( "BASK" );
		Console.WriteLine( "BASK highlights winner " + bask.highlightWinner );
		// With "cleanup", Cleanup runs before Finish, showing whether finishing the BASK
		// controller still finishes the game.
		if ( args.Contains( "cleanup" ) ) {
			game.Cleanup();
		}
		bask.Finish();
		Console.WriteLine( "bask finished: game finished " + game.finished );
	}
}
