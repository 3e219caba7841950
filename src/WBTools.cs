/*
 * Static GameObject helpers that find a child by slash-separated path, set one layer on a whole
 * hierarchy, and create a new object holding a single component.
 */
using UnityEngine;

public static class WBTools
{
    // Types

    public enum LayerType { ANY }

    // Methods

    public static GameObject FindChildByName(GameObject parent, string path)
    {
        Transform child = parent.transform.Find(path);
        // Transform.Find gives null for a path that does not exist, so this returns null rather
        // than throwing.
        return child != null ? child.gameObject : null;
    }

    public static void SetLayerRecursively(this GameObject gameObject, int layer, LayerType layerType)
    {
        gameObject.layer = layer;
        for (int i = 0; i < gameObject.transform.childCount; i++)
        {
            gameObject.transform.GetChild(i).gameObject.SetLayerRecursively(layer, layerType);
        }
    }

    public static T CreateMonoBehaviourObject<T>() where T : MonoBehaviour
    {
        // The object is named after the type, so CreateMonoBehaviourObject<UpdateHandler>() gives
        // a GameObject called "UpdateHandler".
        return new GameObject(typeof(T).Name).AddComponent<T>();
    }
}
