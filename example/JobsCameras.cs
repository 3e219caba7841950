/*
 * Console jobs that drive camera, background and font-replacement code through simulated frames
 * and print the results. TowerCameras builds one shared GameModel of tower figures. It hooks three
 * tower-camera kinds to their own ZoomableCamera through UpdateHandler components. It then
 * alternates running frames with raising the figures, and prints each camera's visible top and
 * bottom. Backgrounds lets backgrounds and a mirror camera follow a moved zoomable camera, then
 * lists every camera root. Fonts registers replacements and watches what a FontChanger does to a
 * label's materials over two runs.
 */
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public static partial class Program {
	// tower-cameras [tower height] [lowest tower] [highest tower] [widest tower] [raise]
	private static void TowerCameras( string[] args ) {
		string[] a = _Args( args, "20", "25", "50", "80", "10" );
		string[] ids = { "TOWER_HEIGHT", "LOWEST_TOWER", "HIGHEST_TOWER", "WIDEST_TOWER" };
		GameModel gameModel = new GameModel();
		for ( int i = 0; i < ids.Length; i++ ) {
			// Only the first id, TOWER_HEIGHT, gets a TowerHeightModel; the other ids get plain
			// DataModelFloat values. Arguments a[0] to a[3] map onto ids[0] to ids[3] in order.
			gameModel.AddDataModel( ids[i], i == 0 ? new TowerHeightModel( F( a[i] ) ) : new DataModelFloat( F( a[i] ) ) );
		}
		List<ZoomableCamera> zoomables = new List<ZoomableCamera>();
		foreach ( AbstractTowerCamera camera in new AbstractTowerCamera[] { new TowerCamera(), new SingleTowerCamera(), new WidthTowerCamera() } ) {
			// Each camera is first given an empty GameModel to show how it copes when the ids it
			// reads are absent; any exception is printed and the loop carries on.
			try {
				camera.SetGameModel( new GameModel() );
			} catch ( Exception e ) {
				Console.WriteLine( camera.GetType().Name + " on an empty model: " + e.Message );
			}
			ZoomableCamera zoomable = new ZoomableCamera();
			zoomable.camera.gameObject.name = camera.GetType().Name;
			// The zoomable is attached before the filled model is given. Each camera's Update is
			// then hooked to its zoomable's own GameObject, so every camera is updated from its
			// own object.
			camera.SetZoomableCamera( zoomable );
			camera.SetGameModel( gameModel );
			zoomable.camera.gameObject.AddComponent<UpdateHandler>().update += camera.Update;
			zoomables.Add( zoomable );
		}
		// A negative entry is a marker, not a duration. At it, TOWER_HEIGHT, HIGHEST_TOWER and
		// WIDEST_TOWER each grow by the raise argument (10 by default) before the next 0.5 s and
		// 1.5 s of frames. LOWEST_TOWER is left unchanged.
		foreach ( float seconds in new float[] { 0, 0.5f, 1.5f, -1, 0.5f, 1.5f } ) {
			if ( seconds < 0 ) {
				foreach ( string id in new string[] { "TOWER_HEIGHT", "HIGHEST_TOWER", "WIDEST_TOWER" } ) {
					gameModel.GetDataModel<DataModelFloat>( id ).value += F( a[4] );
					Console.WriteLine( "--- " + id + " + " + F( a[4] ) );
				}
				continue;
			}
			Frames( seconds );
			Console.WriteLine( "--- t = " + Time.time.ToString( "0.00" ) + " s" );
			foreach ( ZoomableCamera zoomable in zoomables ) {
				// Orthographic size is half the view height, so y + size and y - size are the top
				// and bottom edges; e.g. y 30 and size 10 print top 40.00, bottom 20.00.
				float y = zoomable.camera.transform.position.y, size = zoomable.camera.orthographicSize;
				Console.WriteLine( zoomable.camera.name + ": top " + ( y + size ).ToString( "0.00" ) + ", bottom " + ( y - size ).ToString( "0.00" ) );
			}
		}
	}

	// backgrounds [x] [top] [bottom]
	private static void Backgrounds( string[] args ) {
		string[] a = _Args( args, "4", "30", "10" );
		ZoomableCamera zoomable = new ZoomableCamera();
		// The backgrounds come from a single-player puzzle factory's background factory, built
		// against the same zoomable camera the job moves later.
		List<AbstractBackground> backgrounds = new SinglePlayerPuzzleGameModeFactory( 10, 20, 3 ).backgroundFactory.CreateBackgrounds( zoomable );
		MirrorCamera fixedHeight = new MirrorCamera( zoomable.camera, "Foreground", "MirrorCameraIgnoringY", false, true );
		UpdateHandler updater = new GameObject( "Updater" ).AddComponent<UpdateHandler>();
		updater.update += fixedHeight.Update;
		foreach ( AbstractBackground background in backgrounds ) {
			updater.update += background.Update;
		}
		// The camera is placed at the x argument with z -10, and its vertical bounds are set,
		// before one frame runs so the backgrounds and mirror camera can react.
		zoomable.camera.transform.position = new Vector3( F( a[0] ), 0, -10 );
		zoomable.SetVerticalBounds( F( a[1] ), F( a[2] ) );
		Frames( _FRAME );
		Screen( "zoomable camera moved" );
		// Every root holding a Camera is listed with layer, depth, clear flags and orthographic
		// size, plus the material name when a PostProcessMonoBehaviour sits on the same object.
		foreach ( GameObject root in EngineHost.roots ) {
			Camera camera = root.GetComponent<Camera>();
			if ( camera != null ) {
				PostProcessMonoBehaviour postProcess = root.GetComponent<PostProcessMonoBehaviour>();
				Console.WriteLine( root.name + ": layer " + LayerMask.LayerToName( root.layer ) + ", depth " + camera.depth + ", clear " + camera.clearFlags + ", size " + camera.orthographicSize + ( postProcess != null ? ", material " + postProcess.material.name : "" ) );
			}
		}
	}

	// fonts [language] [label material] [source material]
	private static void Fonts( string[] args ) {
		string[] a = _Args( args, "en", "Title Outline", "Body Shadow" );
		Singleton<LanguageManager>.instance.currentLanguage = a[0];
		// Two English replacements are registered: the "Title" key brings a font and a material,
		// and the empty key brings a font only.
		Singleton<FontManager>.instance.RegisterFontReplacement( "Title", "en", new FontReplacementStruct( "TITLE_FONT_EN", "TITLE_MATERIAL_EN" ) );
		Singleton<FontManager>.instance.RegisterFontReplacement( "", "en", new FontReplacementStruct( "TEXT_FONT_EN" ) );
		// Each run builds and destroys a fresh label, so the second run shows whether anything
		// loaded in the first, such as TITLE_MATERIAL_EN, carried over.
		for ( int run = 1; run <= 2; run++ ) {
			GameObject labelObject = new GameObject( "Label" );
			TextMeshProUGUI label = labelObject.AddComponent<TextMeshProUGUI>();
			label.fontSharedMaterial = new Material( a[1] );
			FontChanger changer = labelObject.AddComponent<FontChanger>();
			_PrintLabel( run + ": FontChanger added", label );
			changer.UpdateFontMaterial( new Material( a[2] ) );
			_PrintLabel( run + ": source material given", label );
			UnityEngine.Object.Destroy( labelObject );
			Console.WriteLine( run + ": label destroyed; resource TITLE_MATERIAL_EN alive: " + ( Resources.Load( "TITLE_MATERIAL_EN" ) != null ) );
		}
	}

	private static void _PrintLabel( string title, TextMeshProUGUI label ) {
		Material material = label.fontSharedMaterial;
		// Appends " (destroyed)" when the label's shared material compares equal to null.
		Console.WriteLine( title + ": font " + ( label.font != null ? label.font.name : "none" ) + ", material " + material.name + ( material != null ? "" : " (destroyed)" ) );
	}
}
