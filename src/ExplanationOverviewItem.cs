/*
 * Wraps one overview entry around an inner renderer picked by the model id and shows that
 * renderer's skin as its own. Cleanup and controller-id updates are forwarded to the inner
 * renderer.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;

public class ExplanationOverviewItem : ScrollPanelItemRenderer {
	public const string CONTROLS_ITEM = "CONTROLS_ITEM";
	
	private ScrollPanelItemRenderer _actualItem;

	public ExplanationOverviewItem( SelectModel selectModelIn ) : base( selectModelIn ) {
		if ( selectModelIn.id == CONTROLS_ITEM ) {
			_actualItem = new ExplanationOverviewControlsItem( selectModelIn );
		} else {
			_actualItem = new ExplanationOverviewGameModeItem( selectModelIn );
		}
		this.skin = _actualItem.skin;
	}
	
	public override void Cleanup() {
		_actualItem.Cleanup();
	}
	
	public void SetControllerId( string controllerId ) {
		// Game-mode pages take no controller id, so the call is dropped for them.
		if ( _actualItem is ExplanationOverviewControlsItem ) {
			( ( ExplanationOverviewControlsItem ) _actualItem ).SetControllerId( controllerId );
		}
	}
}
