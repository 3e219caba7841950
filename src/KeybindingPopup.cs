/*
 * Shows the keyboard binding list from the saved player stats, followed by a reset row, with a
 * navigation menu that offers back and select. Selecting a binding row puts that row into editing
 * and takes every other binding row out of it. Selecting reset sets a flag, and the next update
 * then resets every binding model. An UpdateHandler on the skin drives both the reset and the
 * list's per-frame update. BACK saves the current user and closes, while CONTINUE selects the
 * highlighted row as if it had been chosen.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class KeybindingPopup : BasePopup {
	private const int _ITEM_SEPARATION = 85;
	private const string _RESET = "RESET";
	
	private ListSelectComponent _listSelectComponent;

	private PlayerStats _playerStats;
	private NavigationMenu _navigationMenu;
	
	private UpdateHandler _updateHandler;
	private bool _resetNextFrame;

	public KeybindingPopup() : base( "KEYBINDING_POPUP", false, false ) {
		_playerStats = Singleton<SaveDataManager>.instance.GetSaveModel<PlayerStats>( "PS" );

		_updateHandler = skin.AddComponent<UpdateHandler>();
		_updateHandler.update += _HandleUpdate;
	}

	public override void Cleanup() {
		if ( _inputLayer != null ) {
			_inputLayer.action -= _HandleAction;
		}
		
		if ( _updateHandler != null ) {
			_updateHandler.update -= _HandleUpdate;
		}
		
		if ( _navigationMenu != null ) {
			_navigationMenu.action -= _HandleAction;
			_navigationMenu.Cleanup();
		}
		
		if ( _listSelectComponent != null ) {
			_listSelectComponent.select -= _HandleListItemSelected;
			_listSelectComponent.Cleanup();
		}
		
		base.Cleanup();
	}

	protected override void _Open() {
		List<SelectModel> selectModels = new List<SelectModel>();
		
		foreach ( KeybindingItemSelectModel model in _playerStats.keyMapping ) {
			selectModels.Add( model );
		}
		
		selectModels.Add( new SettingsApplySelectModel( _RESET, _RESET, null ) );

		Dictionary<Type, Type> skinLookup = new Dictionary<Type, Type>();
		// Maps each model type to the row component that renders it, so bindings and the reset
		// entry get different rows.
		skinLookup.Add( typeof(KeybindingItemSelectModel), typeof(KeybindingListSelectElementComponent) );
		skinLookup.Add( typeof(SettingsApplySelectModel), typeof(KeybindingResetListSelectComponent) );

		_listSelectComponent = new ListSelectComponent( selectModels, WBTools.FindChildByName( skin, "Content" ), Vector3.zero, skinLookup, true, 11, _ITEM_SEPARATION, 260, null );
		_listSelectComponent.select += _HandleListItemSelected;
		
		base._Open();
		
		_navigationMenu = new NavigationMenu( "KEYBOARD", skin );
		_navigationMenu.AddMenuItem( new NavigationMenuItemStruct( "NAVIGATION_MENU_ITEM_RED", "NAVIGATION_BACK", "BACK" ), "RIGHT" );
		_navigationMenu.AddMenuItem( new NavigationMenuItemStruct( "NAVIGATION_MENU_ITEM_YELLOW", "NAVIGATION_SELECT", "CONTINUE" ), "RIGHT" );
		// Menu clicks go through the same _HandleAction as input actions.
		_navigationMenu.action += _HandleAction;
	}
	
	private void _HandleListItemSelected( SelectModel selectModel, string controllerId ) {
		if ( selectModel.id == _RESET ) {
			// The reset is deferred to _HandleUpdate instead of running inside the selection
			// callback.
			_resetNextFrame = true;
		} else {
			_UpdateSelectedBinding();
		}
	}
	
	private void _UpdateSelectedBinding() {
		foreach ( ListSelectElementComponent listElement in _listSelectComponent.listElements ) {
			if ( listElement is KeybindingListSelectElementComponent ) {
				KeybindingListSelectElementComponent keybindingListElement = ( KeybindingListSelectElementComponent ) listElement;

				// Only the selected element edits; StopEditing on the others also clears any
				// half-finished key press.
				if ( listElement != _listSelectComponent.selectedElement ) {
					keybindingListElement.StopEditing();
				} else {
					keybindingListElement.EnableEditing();
				}
			}
		}
	}
	
	private void _HandleUpdate() {
		if ( _resetNextFrame ) {
			_resetNextFrame = false;
			foreach ( KeybindingItemSelectModel model in _playerStats.keyMapping ) {
				model.Reset();
			}
		}
		if ( _listSelectComponent != null ) {
			_listSelectComponent.Update();
		}
	}
	
	protected override void _HandleInComplete() {
		// Input actions are hooked only after the open animation ends.
		_inputLayer.action += _HandleAction;
	}

	private void _HandleAction( string id, float val ) {
		if ( id == "BACK" && val > 0 ) {
			Singleton<SaveDataManager>.instance.SaveUser( MonoBehaviourSingleton<UserManager>.instance.currentUser );
			Close();
		}
		if ( id == "CONTINUE" && val > 0 ) {
			_listSelectComponent.Select( _listSelectComponent.selectedIndex );
			// Passes a null controller id, which _HandleListItemSelected does not use.
			_HandleListItemSelected( _listSelectComponent.selected, null );
		}
	}
}
