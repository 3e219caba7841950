public static class ConnectionUtil
{
    // Methods

    // The store page opens in the Steam overlay stand-in, so there is no other connection to check.
    public static bool CheckConnectionAvailable()
    {
        return true;
    }
}
