using UnityEngine;

/// <summary>
/// One page of a ScrollPanelComponent. Subclasses make the skin; the panel places it.
/// </summary>
public class ScrollPanelItemRenderer {
	public GameObject skin { get; protected set; }

	public ScrollPanelItemRenderer( SelectModel model ) {
	}

	public virtual void Cleanup() {
		if ( skin != null ) {
			GameObject.Destroy( skin );
		}
	}
}
