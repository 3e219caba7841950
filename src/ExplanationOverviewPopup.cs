/*
 * Shows a horizontally scrolling set of explanation pages, with a controls page first and then
 * each overview page from the explanation manager. A pagination indicator follows the selected
 * page. On open it points the input views at the given controller's device, builds the scroll
 * panel, and hands the controller id to every item renderer, both those already built and those
 * added later. The BACK action plays a cancel sound; it and a click on Back both clean up the
 * pagination and close. Cleanup unhooks the handlers that the open added.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using DG.Tweening;

public class ExplanationOverviewPopup : BasePopup {
	List<SelectModel> _explanations;
	private ScrollPanelComponent _scrollPanelComponent;
	private ExplanationPagination _pagination;
	private MouseEventHandler _backMouseEventHandler;
	
	/// <summary>
	/// May be null, in which case the input views are left unchanged on open.
	/// </summary>
	private string _controllerId;
	public ExplanationOverviewPopup( string controllerId ) : base( "EXPLANATION_OVERVIEW_POPUP", true, false ) {
		_controllerId = controllerId;
	}

	public override void Cleanup() {
		if ( _inputLayer != null ) {
			_inputLayer.action -= _HandleAction;
		}
		if ( _scrollPanelComponent != null ) {
			_scrollPanelComponent.change -= _HandlePanelChanged;
			_scrollPanelComponent.itemAdded -= _HandleItemAdded;
			_scrollPanelComponent.Cleanup();
		}
		if ( _backMouseEventHandler != null ) {
			_backMouseEventHandler.click -= _HandleBackClicked;
		}
		base.Cleanup();
	}
	
	protected override void _Open() {
		if ( _controllerId != null ) {
			InControl.InputDevice inputDevice = MonoBehaviourSingleton<ControllerManager>.instance.GetDeviceForControllerId( _controllerId );
			if ( inputDevice != null ) {
				Singleton<InputViewManager>.instance.UpdateInputViews( inputDevice.Name, true );
			} else {
				// When the controller id maps to no device, the numeric overload is called with 0
				// in place of a device name.
				Singleton<InputViewManager>.instance.UpdateInputViews( 0, true );
			}
		}
		
		_explanations = new List<SelectModel>();
		
		_explanations.Add( new SelectModel( ExplanationOverviewItem.CONTROLS_ITEM, ExplanationOverviewItem.CONTROLS_ITEM, null ) );
		
		foreach ( ExplanationOverviewModel explanationOverviewModel in Singleton<ExplanationManager>.instance.GetOverviewExplanations() ) {
			_explanations.Add( explanationOverviewModel );
		}

		_scrollPanelComponent = new ScrollPanelComponent( WBTools.FindChildByName( _container, "ScrollComponent" ), _explanations, typeof(ExplanationOverviewItem), _inputLayer, 0, null, "HORIZONTAL", 2000, true, true );
		_scrollPanelComponent.enabled = true;
		_scrollPanelComponent.change += _HandlePanelChanged;
		_scrollPanelComponent.itemAdded += _HandleItemAdded;
		
		// Renderers built by the panel's constructor existed before itemAdded was hooked, so they
		// get the controller id here.
		foreach ( ScrollPanelItemRenderer itemRenderer in _scrollPanelComponent.GetItemRenderers() ) {
			_HandleItemAdded( itemRenderer );
		}
		
		// The pagination count includes the controls page, so it is one more than the number of
		// overview models.
		_pagination = new ExplanationPagination( _container, _explanations.Count );
		
		_inputLayer.action += _HandleAction;
		
		_backMouseEventHandler = WBTools.FindChildByName( _container, "Back" ).AddComponent<MouseEventHandler>();
		_backMouseEventHandler.click += _HandleBackClicked;
	}
	
	protected override void _Close() {
		_OnClose();
	}

	private void _HandleItemAdded( ScrollPanelItemRenderer item ) {
		if ( item is ExplanationOverviewItem ) {
			ExplanationOverviewItem overviewItem = ( ExplanationOverviewItem ) item;
			overviewItem.SetControllerId( _controllerId );
		}
	}
	
	private void _HandleAction( string id, float value ) {
		if ( id == "BACK" && value > 0.0f ) {
			new LocalAudioEffect( "SFX_MENU_CANCEL", 1.0f, 0.0f, 1.0f, false, false, true ).Start();
			// The pagination overlay is cleaned up here and on a mouse click on Back.
			_pagination.Cleanup();
			Close();
		}
	}

	private void _HandlePanelChanged( SelectModel obj, int selectedIndex ) {
		// Reads the index from the panel rather than from the handler's argument.
		_pagination.SetIndex( _scrollPanelComponent.selectedIndex );
		AbstractBricksStateController.PlayMenuSelectSound();
	}
	
	private void _HandleBackClicked() {
		_backMouseEventHandler.click -= _HandleBackClicked;
		_pagination.Cleanup();
		Close();
	}
}
