using UnityEngine;

/// <summary>
/// The controls page. "Controls" holds one child per input view, named after it; the one for the
/// current input view shows.
/// </summary>
public class ExplanationOverviewControlsItem : ScrollPanelItemRenderer {
	public ExplanationOverviewControlsItem( SelectModel model ) : base( model ) {
		skin = Singleton<ResourceManager>.instance.InstantiateByName( "EXPLANATION_OVERVIEW_CONTROLS_ITEM", Vector3.zero, null );
	}

	// The popup has already chosen the input view for this controller.
	public void SetControllerId( string controllerId ) {
		string device = Singleton<InputViewManager>.instance.currentDevice;
		Transform controls = WBTools.FindChildByName( skin, "Controls" ).transform;

		for ( int i = 0; i < controls.childCount; i++ ) {
			GameObject view = controls.GetChild( i ).gameObject;
			view.SetActive( view.name == device );
		}
	}
}
