/*
 * Builds one element per model by reflection, instantiates each element's skin under the
 * container, then lays them all out. Every later selection change goes through Select, which
 * clamps the index and reruns _Layout. Actions from the layer made in the constructor become
 * Select calls or the select event. Cleanup releases that layer and the elements, and afterwards
 * listElements is empty.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A vertical list of elements under a container, one per model. With input enabled it listens on
/// its own input layer: UP and DOWN move the selection, CONTINUE raises select. At most
/// visibleItemCount rows show, scrolled so the selected one is among them.
/// </summary>
public class ListSelectComponent {
	private const int _VISIBLE_ITEM_COUNT = 11;
	private const int _ITEM_SEPARATION = 85;

	public event Action<SelectModel, string> select;

	private List<SelectModel> _models;
	private Vector3 _position;
	private int _visibleItemCount;
	private int _itemSeparation;
	/// <summary>
	/// Index of the top shown row. _Layout moves it only as far as needed to keep selectedIndex
	/// inside the window.
	/// </summary>
	private int _firstVisibleIndex;
	private InputActionLayer _inputLayer;
	private List<ListSelectElementComponent> _listElements = new List<ListSelectElementComponent>();

	public int selectedIndex { get; private set; }

	public List<ListSelectElementComponent> listElements {
		get {
			return _listElements;
		}
	}

	public SelectModel selected {
		get {
			return _models.Count > 0 ? _models[selectedIndex] : null;
		}
	}

	public ListSelectElementComponent selectedElement {
		get {
			return _listElements.Count > 0 ? _listElements[selectedIndex] : null;
		}
	}

	/// <summary>
	/// Uses 11 visible rows, 85 units between rows and an itemWidth of 0, which leaves each skin's
	/// width as it was made.
	/// </summary>
	public ListSelectComponent( List<SelectModel> models, GameObject container, Vector3 position, Type elementType, bool enableInput ) : this( models, container, position, model => elementType, enableInput, _VISIBLE_ITEM_COUNT, _ITEM_SEPARATION, 0 ) {
	}

	// Elements are made by the model's exact type. The last argument is not used.
	public ListSelectComponent( List<SelectModel> models, GameObject container, Vector3 position, Dictionary<Type, Type> modelTypeToElementType, bool enableInput, int visibleItemCount, int itemSeparation, int itemWidth, object options ) : this( models, container, position, model => modelTypeToElementType[model.GetType()], enableInput, visibleItemCount, itemSeparation, itemWidth ) {
	}

	/// <summary>
	/// Both public constructors end here, and elementTypeOf picks the element class for each model.
	/// With the dictionary constructor, a model type missing from the map makes the lookup throw
	/// KeyNotFoundException.
	/// </summary>
	private ListSelectComponent( List<SelectModel> models, GameObject container, Vector3 position, Func<SelectModel, Type> elementTypeOf, bool enableInput, int visibleItemCount, int itemSeparation, int itemWidth ) {
		_models = models;
		_position = position;
		_visibleItemCount = visibleItemCount;
		_itemSeparation = itemSeparation;

		if ( enableInput ) {
			// The layer is requested here and given back in Cleanup, so each input-enabled list
			// holds its own layer until then.
			_inputLayer = Singleton<InputActionManager>.instance.GetNewInputLayer( InputOverride.NONE );
			_inputLayer.action += _HandleAction;
		}

		foreach ( SelectModel model in models ) {
			// The element type needs a public constructor that takes the model, because Activator
			// passes the model as the only argument.
			ListSelectElementComponent element = ( ListSelectElementComponent ) Activator.CreateInstance( elementTypeOf( model ), model );
			// The skin starts at zero, and _Layout sets its real position afterwards.
			GameObject elementSkin = Singleton<ResourceManager>.instance.InstantiateByName( element.skinResourceName, Vector3.zero, container );

			if ( itemWidth > 0 ) {
				RectTransform rect = elementSkin.GetComponent<RectTransform>();
				rect.sizeDelta = new Vector2( itemWidth, rect.sizeDelta.y );
			}

			element.SetSkin( elementSkin );
			_listElements.Add( element );
		}
		// Runs with selectedIndex 0, so the first rows show and the first element is marked
		// selected.
		_Layout();
	}

	public void Select( int index ) {
		// Clamps into 0..Count-1. With 5 models, Select(-1) gives 0 and Select(9) gives 4. With no
		// models, Min gives -1 and Max lifts it to 0.
		selectedIndex = Math.Max( 0, Math.Min( index, _models.Count - 1 ) );
		_Layout();
	}

	public void Update() {
		foreach ( ListSelectElementComponent element in _listElements ) {
			element.Update();
		}
	}

	public void Cleanup() {
		if ( _inputLayer != null ) {
			_inputLayer.action -= _HandleAction;
			Singleton<InputActionManager>.instance.ClearInputLayer( _inputLayer );
			_inputLayer = null;
		}

		foreach ( ListSelectElementComponent element in _listElements ) {
			element.Cleanup();
		}
		// With the list empty, selectedElement returns null from now on.
		_listElements.Clear();
	}

	private void _Layout() {
		if ( selectedIndex < _firstVisibleIndex ) {
			_firstVisibleIndex = selectedIndex;
		}
		// Example with 11 visible rows: selecting 14 while the first row is 0 sets the first row
		// to 14 - 11 + 1 = 4, so rows 4..14 show; then selecting 3 sets the first row to 3.
		if ( selectedIndex >= _firstVisibleIndex + _visibleItemCount ) {
			_firstVisibleIndex = selectedIndex - _visibleItemCount + 1;
		}

		for ( int i = 0; i < _listElements.Count; i++ ) {
			ListSelectElementComponent element = _listElements[i];
			element.skin.SetActive( i >= _firstVisibleIndex && i < _firstVisibleIndex + _visibleItemCount );
			// Positions are relative to the first visible row, so it sits at _position and each
			// following row sits _itemSeparation lower; hidden rows still get a position.
			element.skin.transform.localPosition = _position + new Vector3( 0, -( i - _firstVisibleIndex ) * _itemSeparation, 0 );
			element.selected = i == selectedIndex;
		}
	}

	private void _HandleAction( string actionId, float value ) {
		// Only positive values count, so zero or negative values do nothing.
		if ( value <= 0 ) {
			return;
		}

		if ( actionId == "UP" ) {
			Select( selectedIndex - 1 );
		} else if ( actionId == "DOWN" ) {
			Select( selectedIndex + 1 );
		} else if ( actionId == "CONTINUE" && selected != null ) {
			_OnSelect( selected, _inputLayer.controllerId );
		}
	}

	private void _OnSelect( SelectModel model, string controllerId ) {
		if ( select != null ) {
			select( model, controllerId );
		}
	}
}
