/*
 * Places page dots under the container's "Pagination" child and lights one at a time; the
 * constructor lights the first, SetIndex moves the light, and after Cleanup empties the list
 * SetIndex finds no dots.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One dot per page, centred in a row; the current page's dot shows its "Active" child.
/// </summary>
public class ExplanationPagination {
	private const float _DOT_SPACING = 40.0f;

	private List<GameObject> _dots = new List<GameObject>();

	public ExplanationPagination( GameObject container, int pageCount ) {
		GameObject parent = WBTools.FindChildByName( container, "Pagination" );

		for ( int i = 0; i < pageCount; i++ ) {
			// Centred on x = 0: three pages put dots at -40, 0 and 40, two pages at -20 and 20.
			Vector3 position = new Vector3( ( i - ( pageCount - 1 ) * 0.5f ) * _DOT_SPACING, 0, 0 );
			_dots.Add( Singleton<ResourceManager>.instance.InstantiateByName( "EXPLANATION_PAGINATION_DOT", position, parent ) );
		}

		SetIndex( 0 );
	}

	public void SetIndex( int index ) {
		for ( int i = 0; i < _dots.Count; i++ ) {
			WBTools.FindChildByName( _dots[i], "Active" ).SetActive( i == index );
		}
	}

	public void Cleanup() {
		foreach ( GameObject dot in _dots ) {
			GameObject.Destroy( dot );
		}
		_dots.Clear();
	}
}
