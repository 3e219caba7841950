/*
 * Pairs a resource name with a position. Clone returns a new Scenery with the same two values, and
 * the Vector3 is copied because it is a struct.
 */
using UnityEngine;

public class Scenery
{
    // Properties

    public string resourceName { get; private set; }
    public Vector3 position { get; private set; }

    // Constructor

    public Scenery(string resourceName, Vector3 position)
    {
        this.resourceName = resourceName;
        this.position = position;
    }

    // Methods

    public Scenery Clone()
    {
        return new Scenery(this.resourceName, this.position);
    }
}
