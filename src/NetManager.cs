/*
 * Singleton that exposes NetworkHub's connected flag and reads it afresh on every access.
 */
using UnityEngine.Networking;

public class NetManager : MonoBehaviourSingleton<NetManager> {

	public bool connected {
		get { return NetworkHub.connected; }
	}
}
