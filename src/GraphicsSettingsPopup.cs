/*
 * Shows a popup with no behaviour beyond what BasePopup provides.
 */
using UnityEngine;
using TMPro;

public class GraphicsSettingsPopup : BasePopup {
	public GraphicsSettingsPopup() : base( "STATS_POPUP", true, false ) {
	}
}
