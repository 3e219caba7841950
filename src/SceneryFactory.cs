/*
 * Keeps registered scenery arrays per controller id and hands out clones of their entries on
 * request.
 */
using System.Collections.Generic;
using UnityEngine;

public class SceneryFactory
{
    // Fields

    private Dictionary<string, Scenery[]> _sceneryDictionary;

	// Constructor

	public SceneryFactory()
	{
        this._sceneryDictionary = new Dictionary<string, Scenery[]>();
	}

	// Methods

    public Scenery[] CreateScenery(string controllerId)
	{
		// An unknown id returns an empty array rather than null, so callers can loop over the
		// result without a check.
		if(this._sceneryDictionary.ContainsKey(controllerId))
		{
			Scenery[] scenery = this._sceneryDictionary[controllerId];
            Scenery[] clonedScenery = new Scenery[scenery.Length];

            for(int i = 0; i < scenery.Length; i++)
            {
				Scenery sceneObject = scenery[i];
                // Each call returns a new array filled with new Clone results, so repeated calls
                // do not share array slots.
                Scenery clonedScene = sceneObject.Clone();
                clonedScenery[i] = clonedScene;
            }

            return clonedScenery;
        }

        return new Scenery[]{};
	}

    public void RegisterScenery(string controllerId, Scenery[] scenery)
    {
        // Dictionary.Add throws if the id is already registered.
        this._sceneryDictionary.Add(controllerId, scenery);
    }
}
