using System;
using UnityEngine;

/// <summary>
/// A popup skin under the scene root "Popups". Open creates the input layer, then runs _Open; the
/// plain open shows the skin and completes at once, the plain close completes at once, and the
/// out-completion hides the skin and raises close.
/// </summary>
public class BasePopup {
	private static GameObject _popupsRoot;

	public event Action<BasePopup> close;

	protected GameObject _container;
	protected InputActionLayer _inputLayer;
	protected bool _showCursor = true;

	private bool _modal;
	private bool _autoCleanup;

	public GameObject skin { get; private set; }

	// A modal popup's input layer hides the input from the layers under it.
	public BasePopup( string skinResourceName, bool modal, bool autoCleanup = false ) {
		_modal = modal;
		_autoCleanup = autoCleanup;

		if ( _popupsRoot == null ) {
			_popupsRoot = new GameObject( "Popups" );
		}

		skin = Singleton<ResourceManager>.instance.InstantiateByName( skinResourceName, Vector3.zero, _popupsRoot );
		_container = WBTools.FindChildByName( skin, "Container" );
		if ( _container == null ) {
			_container = skin;
		}
	}

	public void Open() {
		_CreateInputLayer();
		_Open();
	}

	public void Close() {
		_Close();
	}

	public virtual void Cleanup() {
		if ( _inputLayer != null ) {
			Singleton<InputActionManager>.instance.ClearInputLayer( _inputLayer );
			_inputLayer = null;
		}

		if ( skin != null ) {
			GameObject.Destroy( skin );
		}
	}

	protected virtual void _CreateInputLayer() {
		_inputLayer = Singleton<InputActionManager>.instance.GetNewInputLayer( _modal ? InputOverride.BLOCK_OTHERS : InputOverride.NONE );
	}

	protected virtual void _Open() {
		skin.SetActive( true );
		_HandleInComplete();
	}

	protected virtual void _Close() {
		_HandleOutComplete();
	}

	protected virtual void _HandleInComplete() {
	}

	protected virtual void _HandleOutComplete() {
		skin.SetActive( false );
		_OnClose();
	}

	protected void _OnClose() {
		if ( close != null ) {
			close( this );
		}

		if ( _autoCleanup ) {
			Cleanup();
		}
	}
}
