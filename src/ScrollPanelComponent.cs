/*
 * Makes one renderer per model, parents its skin to the container, and places it at its index
 * times the step. The selection is shown by moving the container's anchored position against that
 * step. The constructor jumps there without animation. Later input moves one index, tweens when
 * animate is set, and raises change once the move has started. Cleanup unhooks input, stops any
 * tween and cleans up every renderer.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

/// <summary>
/// Pages side by side (or stacked) inside a container, one renderer per model, itemSpacing apart.
/// While enabled, LEFT/RIGHT (UP/DOWN when vertical) on the given layer move one page, clamped at
/// the ends, and the container scrolls to it. The sixth argument is not used.
/// </summary>
public class ScrollPanelComponent {
	private const float _SCROLL_TIME = 0.3f;

	public event Action<SelectModel, int> change;
	// Never raised: every item is made in the constructor, before anyone can listen.
	public event Action<ScrollPanelItemRenderer> itemAdded;

	private GameObject _container;
	private List<SelectModel> _models;
	private InputActionLayer _inputLayer;
	private string _previousActionId;
	private string _nextActionId;
	/// <summary>
	/// The step is (itemSpacing, 0) when horizontal and otherwise (0, -itemSpacing), so vertical
	/// pages run downward.
	/// </summary>
	private Vector2 _step;
	private Vector2 _startPosition;
	private bool _animate;
	private Tweener _scrollTween;
	private List<ScrollPanelItemRenderer> _itemRenderers = new List<ScrollPanelItemRenderer>();

	/// <summary>
	/// Starts false, so input does nothing until a caller sets it to true.
	/// </summary>
	public bool enabled { get; set; }
	public int selectedIndex { get; private set; }

	public ScrollPanelComponent( GameObject container, List<SelectModel> models, Type itemRendererType, InputActionLayer inputLayer, int startIndex, object options, string direction, int itemSpacing, bool animate, bool enableInput ) {
		_container = container;
		_models = models;
		_animate = animate;

		bool horizontal = direction == "HORIZONTAL";
		_previousActionId = horizontal ? "LEFT" : "UP";
		_nextActionId = horizontal ? "RIGHT" : "DOWN";
		_step = horizontal ? new Vector2( itemSpacing, 0 ) : new Vector2( 0, -itemSpacing );

		for ( int i = 0; i < models.Count; i++ ) {
			// The renderer type needs a public constructor that takes the model, and its skin is
			// used right after that constructor returns.
			ScrollPanelItemRenderer itemRenderer = ( ScrollPanelItemRenderer ) Activator.CreateInstance( itemRendererType, models[i] );
			itemRenderer.skin.transform.SetParent( container.transform );
			itemRenderer.skin.transform.localPosition = new Vector3( _step.x * i, _step.y * i, 0 );
			_itemRenderers.Add( itemRenderer );
		}

		// Recorded before the first scroll, so this is the position that index 0 maps to.
		_startPosition = container.GetComponent<RectTransform>().anchoredPosition;
		// Clamps startIndex into range; with no models it ends at 0.
		selectedIndex = Math.Max( 0, Math.Min( startIndex, models.Count - 1 ) );
		_ScrollTo( false );

		if ( enableInput && inputLayer != null ) {
			// The layer comes from the caller, so Cleanup only unsubscribes and does not give the
			// layer back.
			_inputLayer = inputLayer;
			_inputLayer.action += _HandleAction;
		}
	}

	public List<ScrollPanelItemRenderer> GetItemRenderers() {
		return _itemRenderers;
	}

	public void Cleanup() {
		if ( _inputLayer != null ) {
			_inputLayer.action -= _HandleAction;
			_inputLayer = null;
		}

		if ( _scrollTween != null ) {
			_scrollTween.Kill();
		}

		foreach ( ScrollPanelItemRenderer itemRenderer in _itemRenderers ) {
			itemRenderer.Cleanup();
		}
		_itemRenderers.Clear();
	}

	private void _HandleAction( string actionId, float value ) {
		if ( !enabled || value <= 0 ) {
			return;
		}

		int index = selectedIndex;
		if ( actionId == _previousActionId ) {
			index--;
		} else if ( actionId == _nextActionId ) {
			index++;
		}

		// Moves past either end are dropped and other actions leave the index unchanged, so change
		// fires only on a real move.
		if ( index >= 0 && index < _models.Count && index != selectedIndex ) {
			selectedIndex = index;
			_ScrollTo( _animate );
			_OnChange( _models[index], index );
		}
	}

	private void _ScrollTo( bool animate ) {
		RectTransform rect = _container.GetComponent<RectTransform>();
		// Example: horizontal with spacing 400 and index 2 gives a target of start minus (800, 0),
		// which brings the page at x 800 to where page 0 first sat.
		Vector2 target = _startPosition - _step * selectedIndex;

		if ( _scrollTween != null ) {
			_scrollTween.Kill();
		}

		if ( animate ) {
			// SetUpdate(true) runs the tween on unscaled time, so it still moves while
			// Time.timeScale is 0.
			_scrollTween = rect.DOAnchorPos( target, _SCROLL_TIME ).SetEase( Ease.OutExpo ).SetUpdate( true );
		} else {
			rect.anchoredPosition = target;
		}
	}

	private void _OnChange( SelectModel model, int index ) {
		if ( change != null ) {
			change( model, index );
		}
	}
}
