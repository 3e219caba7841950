using System;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

/// <summary>
/// Clickable buttons along the bottom of a screen. Each stands for an action; a click raises it as
/// if pressed. Items line up from their side inwards.
/// </summary>
public class NavigationMenu {
	private const float _ITEM_SPACING = 300.0f;

	public event Action<string, float> action;

	private GameObject _container;
	private List<GameObject> _items = new List<GameObject>();
	private Dictionary<string, int> _sideCounts = new Dictionary<string, int>();

	// Only keyboard-and-mouse menus are made, so the input method changes nothing.
	public NavigationMenu( string inputMethodId, GameObject parent ) {
		_container = parent;
	}

	public void AddMenuItem( NavigationMenuItemStruct menuItem, string side ) {
		int index = _sideCounts.ContainsKey( side ) ? _sideCounts[side] : 0;
		_sideCounts[side] = index + 1;

		float x = side == "RIGHT" ? -index * _ITEM_SPACING : index * _ITEM_SPACING;
		GameObject item = Singleton<ResourceManager>.instance.InstantiateByName( menuItem.resourceName, new Vector3( x, 0, 0 ), _container );
		WBTools.FindChildByName( item, "Label" ).GetComponent<TextMeshProUGUI>().text = LanguageManager.Gets( menuItem.languageId );

		item.AddComponent<MouseEventHandler>().click += () => _OnAction( menuItem.actionId, 1.0f );
		_items.Add( item );
	}

	public void Cleanup() {
		foreach ( GameObject item in _items ) {
			GameObject.Destroy( item );
		}
		_items.Clear();
	}

	private void _OnAction( string actionId, float value ) {
		if ( action != null ) {
			action( actionId, value );
		}
	}
}
