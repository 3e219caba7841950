/*
 * Renders the reset row of the keybinding list and shows its Selected child only while the row is
 * selected. The child is hidden when the skin is set and then synced by _UpdateView.
 */
using UnityEngine;
using TMPro;

public class KeybindingResetListSelectComponent : ListSelectElementComponent {
	private GameObject _selected;

	public KeybindingResetListSelectComponent( SelectModel model ) : base( model, "KEYBINDING_RESET_ITEM" ) {
	}
	
	public override void SetSkin( GameObject skinIn ) {
		base.SetSkin( skinIn );

		_selected = WBTools.FindChildByName( skin, "Selected" );
		_selected.SetActive( false );
		
		_UpdateView();
	}
	
	protected override void _UpdateView() {
		if ( _selected != null ) {
			if ( selected ) {
				_selected.SetActive( true );
			} else {
				_selected.SetActive( false );
			}
		}
	}
}
