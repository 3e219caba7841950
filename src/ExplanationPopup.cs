/*
 * Shows one explanation, looked up by id from the explanation manager, with its title, subtitle
 * and mode image. When the explanation asks for it, a difficulty block with an icon, a title, a
 * subtitle and light and dark spell icons is also shown. Opening slides each element up from below
 * in a staggered order. Only after the last tween ends do the continue prompt, the disable prompt,
 * input handling and a click handler on the skin appear. A CONTINUE or INVITE action from any
 * listed game controller, or a click, closes the popup; INVITE also switches explanations off and
 * copies that into the saved player stats.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using DG.Tweening;

public class ExplanationPopup : BasePopup {
	private ExplanationStruct _explanationStruct;
	
	private TextMeshProUGUI _title;
	private TextMeshProUGUI _subTitle;
	private GameObject _image;
	
	private GameObject _difficulty;
	private GameObject _difficultyImage;
	private TextMeshProUGUI _difficultyTitle;
	private TextMeshProUGUI _difficultySubtitle;
	
	private GameObject _lightSpellIcon;
	private GameObject _darkSpellIcon;
	
	private GameObject _continue;
	private GameObject _disableExplanations;
	
	private List<AbstractGameController> _gameControllers;

	private MouseEventHandler _mouseEventHandler;
	
	public ExplanationPopup( string explanationId, List<AbstractGameController> gameControllers ) : base( "EXPLANATION_POPUP", true, false ) {
		_showCursor = false;
		
		_explanationStruct = Singleton<ExplanationManager>.instance.GetExplanation( explanationId );
		
		_title = WBTools.FindChildByName( _container, "Title" ).GetComponent<TextMeshProUGUI>();
		_subTitle = WBTools.FindChildByName( _container, "Subtitle" ).GetComponent<TextMeshProUGUI>();
		_image = WBTools.FindChildByName( _container, "ModeImageContainer" );
		
		_continue = WBTools.FindChildByName( _container, "Continue" );
		// Both prompts stay hidden until _HandleInComplete, and no input is hooked before then, so
		// the popup cannot be closed while it is animating in.
		_continue.SetActive( false );

		_difficulty = WBTools.FindChildByName( _container, "Difficulty" );
		_difficultyImage = WBTools.FindChildByName( _difficulty, "DifficultyImageContainer" );
		_difficultyTitle = WBTools.FindChildByName( _difficulty, "DifficultyTitle" ).GetComponent<TextMeshProUGUI>();
		_difficultySubtitle = WBTools.FindChildByName( _difficulty, "DifficultySubtitle" ).GetComponent<TextMeshProUGUI>();
		
		_lightSpellIcon = WBTools.FindChildByName( _difficulty, "LightSpells" );
		_darkSpellIcon = WBTools.FindChildByName( _difficulty, "DarkSpells" );

		_disableExplanations = WBTools.FindChildByName( _container, "DisableExplanations" );
		_disableExplanations.SetActive( false );
		
		_title.text = LanguageManager.Gets( _explanationStruct.title );
		_subTitle.text = LanguageManager.Gets( _explanationStruct.subtitle );

		Singleton<ResourceManager>.instance.InstantiateByName( _explanationStruct.image, Vector3.zero, _image );

		// When this is false the whole Difficulty object is hidden, but its children are still
		// tweened in _Open and _Close.
		if ( _explanationStruct.showDifficulty ) {	
			if ( !string.IsNullOrEmpty( _explanationStruct.difficulty ) ) {
				// The prefab name is built from the difficulty, so EASY loads
				// EXPLANATION_DIFFICULTY_IMAGE_EASY.
				Singleton<ResourceManager>.instance.InstantiateByName( "EXPLANATION_DIFFICULTY_IMAGE_" + _explanationStruct.difficulty, Vector3.zero, _difficultyImage );
			}
			
			if ( _explanationStruct.whiteMagic != null ) {
				Singleton<ResourceManager>.instance.InstantiateByName( _explanationStruct.whiteMagic, Vector3.zero, _lightSpellIcon );
			}
			
			if ( _explanationStruct.darkMagic != null ) {
				Singleton<ResourceManager>.instance.InstantiateByName( _explanationStruct.darkMagic, Vector3.zero, _darkSpellIcon );
			}
			
			// A difficulty other than EASY, NORMAL or PRO leaves the title text as the skin had
			// it.
			if ( _explanationStruct.difficulty == "EASY" ) {
				_difficultyTitle.text = LanguageManager.Gets( "DIFFICULTY_EASY" );
			}
			
			if ( _explanationStruct.difficulty == "NORMAL" ) {
				_difficultyTitle.text = LanguageManager.Gets( "DIFFICULTY_NORMAL" );
			}
			
			if ( _explanationStruct.difficulty == "PRO" ) {
				_difficultyTitle.text = LanguageManager.Gets( "DIFFICULTY_PRO" );
			}

			// A null subtitle clears the text; the default empty string still goes through the
			// language lookup.
			if ( _explanationStruct.difficultySubtitle != null ) {
				_difficultySubtitle.text = LanguageManager.Gets( _explanationStruct.difficultySubtitle );
			} else {
				_difficultySubtitle.text = string.Empty;
			}			
		} else {
			_difficulty.SetActive( false );
		}

		_gameControllers = gameControllers;
	}

	public override void Cleanup() {
		if ( _inputLayer != null ) {
			_inputLayer.action -= _HandleInput;
		}
		
		if ( _mouseEventHandler != null ) {
			_mouseEventHandler.click -= _HandlePopupClicked;
		}
		
		DoTweenUtil.CleanupTweens( this );
		
		base.Cleanup();
	}

	protected override void _Open() {
		// Delays step from 0.1 to 0.5 seconds and each tween lasts 0.5 seconds, so the sequence
		// ends at 1.0 seconds. The dark spell icon's tween, one of the two that finish last,
		// carries the completion callback.
		_MoveInFromBottom( _title.gameObject, 0.1f );
		_MoveInFromBottom( _subTitle.gameObject, 0.2f );
		
		_MoveInFromBottom( _image, 0.3f );
		
		_MoveInFromBottom( _difficultyImage, 0.4f );
		_MoveInFromBottom( _difficultyTitle.gameObject, 0.4f );
		_MoveInFromBottom( _difficultySubtitle.gameObject, 0.4f );
		
		_MoveInFromBottom( _lightSpellIcon, 0.5f );
		_MoveInFromBottom( _darkSpellIcon, 0.5f, _HandleInComplete );
	}

	protected override void _Close() {
		_MoveOutToTop( _title.gameObject, 0.1f );
		_MoveOutToTop( _subTitle.gameObject, 0.2f );
		
		_MoveOutToTop( _image, 0.3f );
		
		_MoveOutToTop( _difficultyImage, 0.4f );
		_MoveOutToTop( _difficultyTitle.gameObject, 0.4f );
		_MoveOutToTop( _difficultySubtitle.gameObject, 0.4f );
		
		_MoveOutToTop( _lightSpellIcon, 0.5f );
		// _HandleOutComplete fires when the dark spell icon's tween ends, at 1.0 seconds together
		// with the light icon.
		_MoveOutToTop( _darkSpellIcon, 0.5f, _HandleOutComplete );
	}
	
	/// <summary>
	/// Jumps the element 1500 units below its resting anchored position, then tweens it back over
	/// 0.5 seconds. For example, a rest position of (0, 200) starts at (0, -1300).
	/// </summary>
	private void _MoveInFromBottom( GameObject element, float delay, TweenCallback onComplete = null ) {
		RectTransform rectTransform = element.GetComponent<RectTransform>();
		Vector2 anchoredPosition = rectTransform.anchoredPosition;
		
		rectTransform.anchoredPosition = anchoredPosition + new Vector2( 0.0f, -1500.0f );

		Tweener tween = rectTransform.DOAnchorPos( anchoredPosition, 0.5f ).SetDelay( delay );
		if ( onComplete != null ) {
			tween.OnComplete( onComplete );
		}
		DoTweenUtil.AddTween( this, tween );
	}
	
	private void _MoveOutToTop( GameObject element, float delay, TweenCallback onComplete = null ) {
		RectTransform rectTransform = element.GetComponent<RectTransform>();
		// Targets 1500 units above the current position, which is the resting position once the
		// open has finished.
		Vector2 anchoredPosition = rectTransform.anchoredPosition + new Vector2( 0.0f, 1500.0f );
		
		Tweener tween = rectTransform.DOAnchorPos( anchoredPosition, 0.5f ).SetDelay( delay );
		if ( onComplete != null ) {
			tween.OnComplete( onComplete );
		}
		DoTweenUtil.AddTween( this, tween );
	}
	
	private void _HandleInput( string actionId, float value ) {
		foreach ( AbstractGameController gameController in _gameControllers ) {
			// Action ids carry the controller id as a suffix, so a controller with id 2 sends
			// CONTINUE2.
			if ( actionId == "CONTINUE" + gameController.id && value > 0 ) {
				_inputLayer.action -= _HandleInput;
				// Unhooking first keeps a repeated action during the close animation from calling
				// Close again.
				Close();
			}
			
			// INVITE only works while explanations are enabled, which is also when the
			// DisableExplanations prompt is shown.
			if ( Singleton<ExplanationManager>.instance.explanationsEnabled && actionId == "INVITE" + gameController.id && value > 0 ) {
				Singleton<ExplanationManager>.instance.explanationsEnabled = false;
				
				PlayerStats playerStats = Singleton<SaveDataManager>.instance.GetSaveModel<PlayerStats>( "PS" );
				// The new setting is copied into the player stats save model stored under the PS
				// key.
				playerStats.explanationsEnabled = Singleton<ExplanationManager>.instance.explanationsEnabled;
				
				_inputLayer.action -= _HandleInput;
				Close();
			}
		}
	}
	
	protected override void _HandleInComplete() {
		_continue.SetActive( true );
		
		if ( Singleton<ExplanationManager>.instance.explanationsEnabled ) {
			_disableExplanations.SetActive( true );
		}

		_inputLayer.action += _HandleInput;

		// Added only now, so a click during the open animation does nothing.
		_mouseEventHandler = skin.AddComponent<MouseEventHandler>();
		_mouseEventHandler.click += _HandlePopupClicked;
	}
	
	private void _HandlePopupClicked() {
		// Unhooked before closing, so repeated clicks close the popup only once.
		_mouseEventHandler.click -= _HandlePopupClicked;
		Close();
	}
}
