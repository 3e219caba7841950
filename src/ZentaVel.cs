using UnityEngine;

public static class ZentaVel
{
    // Methods

    public static GameObject FindChildByName(GameObject parent, string path)
    {
        return WBTools.FindChildByName(parent, path);
    }
}
