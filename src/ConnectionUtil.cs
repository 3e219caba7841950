/*
 * True when Unity reports any network reachability; this does not test a real connection.
 */
using UnityEngine;

public static class ConnectionUtil
{
    // Methods

    public static bool CheckConnectionAvailable()
    {
        return Application.internetReachability != NetworkReachability.NotReachable;
    }
}
