/*
 * Loads assets by name from Unity's Resources folders. InstantiateByName clones the prefab,
 * parents it when a parent is given, and then sets its local position, so the position is relative
 * to that parent.
 */
using UnityEngine;

public class ResourceManager : Singleton<ResourceManager>
{
    // Methods

    public GameObject InstantiateByName(string name, Vector3 position, GameObject parent)
    {
        GameObject gameObject = Object.Instantiate<GameObject>(Resources.Load<GameObject>(name));
        if (parent != null)
        {
            gameObject.transform.SetParent(parent.transform);
        }
        gameObject.transform.localPosition = position;
        return gameObject;
    }

    public Object GetRawByName(string name)
    {
        return Resources.Load(name);
    }

    public bool ResourceExists(string name)
    {
        // Loads the asset only to test for it, since Resources.Load returns null when nothing
        // matches.
        return Resources.Load(name) != null;
    }
}
