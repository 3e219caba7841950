using UnityEngine;

public class MonoBehaviourSingleton<T> : MonoBehaviour where T : MonoBehaviour {
	private static T _instance;

	public static T instance {
		get {
			// A destroyed instance compares equal to null, so a new one is made in its place.
			if ( _instance == null ) {
				_instance = new GameObject( typeof( T ).Name ).AddComponent<T>();
			}
			return _instance;
		}
	}
}
