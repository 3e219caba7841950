using UnityEngine;

/// <summary>
/// One row of a ListSelectComponent. The list instantiates the skin named here and hands it over
/// with SetSkin.
/// </summary>
public class ListSelectElementComponent {
	private bool _selected;

	public SelectModel model { get; private set; }
	public string skinResourceName { get; private set; }
	public GameObject skin { get; private set; }

	public bool selected {
		get {
			return _selected;
		}
		set {
			_selected = value;
			_UpdateView();
		}
	}

	public ListSelectElementComponent( SelectModel model, string skinResourceName ) {
		this.model = model;
		this.skinResourceName = skinResourceName;
	}

	public virtual void SetSkin( GameObject skinIn ) {
		skin = skinIn;
	}

	public virtual void Cleanup() {
		if ( skin != null ) {
			GameObject.Destroy( skin );
		}
	}

	public virtual void Update() {
	}

	protected virtual void _UpdateView() {
	}
}
