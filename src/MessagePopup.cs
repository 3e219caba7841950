/*
 * Shows a modal message with a title and text set at construction and, once opened, a single
 * continue button built by a ListSelectComponent; selecting that button closes the popup.
 */
using UnityEngine;
using System.Collections.Generic;
using TMPro;

public class MessagePopup : BasePopup {
	protected const string _CLOSE = "_CLOSE";

	protected ListSelectComponent _listSelect;

	public MessagePopup(string title, string message, bool autoCleanup = false) : base ("MESSAGE_POPUP", true, autoCleanup) {
		WBTools.FindChildByName(_container, "Background/ErrorTitle").GetComponent<TextMeshProUGUI>().text = title;
		WBTools.FindChildByName(_container, "Background/Description").GetComponent<TextMeshProUGUI>().text = message;
	}

	override public void Cleanup () {
		if (_listSelect != null) {
			_listSelect.select -= _HandleMenuItemSelected;
		}
		base.Cleanup ();
	}

	override protected void _Open () {
		base._Open ();

		List<SelectModel> models = new List<SelectModel>();

		models.Add(new MenuItemSelectModel(_CLOSE, "POPUP_BUTTON_CONTINUE", null));

		_listSelect = new ListSelectComponent(models, WBTools.FindChildByName(_container, "Background/ButtonContainer"), new Vector3(0,0,0), typeof(PopupListSelectElementComponent), true);
		_listSelect.select += _HandleMenuItemSelected;
		_listSelect.Update();
	}

	protected void _HandleMenuItemSelected(SelectModel selectModel, string controllerId) {
		// The handler unsubscribes on any selection, so at most one Close comes from the list even
		// if it is selected again while closing.
		_listSelect.select -= _HandleMenuItemSelected;

		if (selectModel.id == _CLOSE) {
			Close ();
		}
	}
}
