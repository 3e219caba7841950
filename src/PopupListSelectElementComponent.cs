using UnityEngine;
using TMPro;

/// <summary>
/// A popup button: the label shows the model's name as a language id, "Selected" marks the
/// selection.
/// </summary>
public class PopupListSelectElementComponent : ListSelectElementComponent {
	private GameObject _selected;

	public PopupListSelectElementComponent( SelectModel model ) : base( model, "POPUP_LIST_ITEM" ) {
	}

	public override void SetSkin( GameObject skinIn ) {
		base.SetSkin( skinIn );

		WBTools.FindChildByName( skin, "Label" ).GetComponent<TextMeshProUGUI>().text = LanguageManager.Gets( model.name );
		_selected = WBTools.FindChildByName( skin, "Selected" );

		_UpdateView();
	}

	protected override void _UpdateView() {
		if ( _selected != null ) {
			_selected.SetActive( selected );
		}
	}
}
