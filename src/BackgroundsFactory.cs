/*
 * Creates one background per stored type, in the stored order, building each by reflection with
 * the ZoomableCamera as the only constructor argument.
 */
using System;
using System.Collections.Generic;

public class BackgroundsFactory
{
    // Properties

    public Type[] types { get; private set; }

    // Constructor

    public BackgroundsFactory(params Type[] types)
    {
        this.types = types;
    }

    // Methods

    public List<AbstractBackground> CreateBackgrounds(ZoomableCamera zoomableCamera)
    {
        List<AbstractBackground> backgrounds = new List<AbstractBackground>();
        foreach (Type type in this.types)
        {
            // Each type needs a public constructor taking a ZoomableCamera and must derive from
            // AbstractBackground, or this throws.
            backgrounds.Add((AbstractBackground)Activator.CreateInstance(type, zoomableCamera));
        }
        return backgrounds;
    }
}
