/*
 * Builds the skin of one explanation page from an ExplanationOverviewModel. Texts go through
 * LanguageManager, and images are instantiated by resource name into named child containers. The
 * difficulty rows are filled in the order easy, normal, pro, or the whole Difficulties block is
 * hidden when the model turns them off.
 */
using UnityEngine;
using TMPro;

/// <summary>
/// A game-mode page: title, subtitle and image, then one row per difficulty ("Difficulties/EASY",
/// ".../NORMAL", ".../PRO") with its title, subtitle, difficulty image and spell icons.
/// </summary>
public class ExplanationOverviewGameModeItem : ScrollPanelItemRenderer {
	private GameObject _difficulties;

	public ExplanationOverviewGameModeItem( SelectModel model ) : base( model ) {
		// The model must be an ExplanationOverviewModel; any other SelectModel makes this cast
		// throw.
		ExplanationOverviewModel overviewModel = ( ExplanationOverviewModel ) model;
		skin = Singleton<ResourceManager>.instance.InstantiateByName( "EXPLANATION_OVERVIEW_GAME_MODE_ITEM", Vector3.zero, null );

		_SetText( skin, "Title", overviewModel.title );
		_SetText( skin, "Subtitle", overviewModel.subtitle );
		Singleton<ResourceManager>.instance.InstantiateByName( overviewModel.image, Vector3.zero, WBTools.FindChildByName( skin, "ModeImageContainer" ) );

		// Kept in a field so _AddDifficulty can find each difficulty's row by name under it.
		_difficulties = WBTools.FindChildByName( skin, "Difficulties" );
		if ( overviewModel.showDifficulty ) {
			_AddDifficulty( "EASY", overviewModel.easySubtitle, overviewModel.easyWhiteMagic, overviewModel.easyDarkMagic );
			_AddDifficulty( "NORMAL", overviewModel.normalSubtitle, overviewModel.normalWhiteMagic, overviewModel.normalDarkMagic );
			_AddDifficulty( "PRO", overviewModel.proSubtitle, overviewModel.proWhiteMagic, overviewModel.proDarkMagic );
		} else {
			_difficulties.SetActive( false );
		}
	}

	private void _AddDifficulty( string difficulty, string subtitle, string whiteMagic, string darkMagic ) {
		GameObject row = WBTools.FindChildByName( _difficulties, difficulty );

		// For "PRO", the title id is DIFFICULTY_PRO and the image resource is
		// EXPLANATION_DIFFICULTY_IMAGE_PRO.
		_SetText( row, "Title", "DIFFICULTY_" + difficulty );
		_SetText( row, "Subtitle", subtitle );
		Singleton<ResourceManager>.instance.InstantiateByName( "EXPLANATION_DIFFICULTY_IMAGE_" + difficulty, Vector3.zero, WBTools.FindChildByName( row, "DifficultyImageContainer" ) );

		// A null spell name means no icon.
		if ( whiteMagic != null ) {
			Singleton<ResourceManager>.instance.InstantiateByName( whiteMagic, Vector3.zero, WBTools.FindChildByName( row, "LightSpells" ) );
		}
		if ( darkMagic != null ) {
			Singleton<ResourceManager>.instance.InstantiateByName( darkMagic, Vector3.zero, WBTools.FindChildByName( row, "DarkSpells" ) );
		}
	}

	private void _SetText( GameObject parent, string path, string languageId ) {
		// LanguageManager returns the id itself when it has no text for it, so a missing entry
		// shows its id on screen.
		WBTools.FindChildByName( parent, path ).GetComponent<TextMeshProUGUI>().text = LanguageManager.Gets( languageId );
	}
}
