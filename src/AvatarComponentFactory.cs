using UnityEngine;

public static class AvatarComponentFactory
{
    // Methods
    // Null when the row has no avatar object.
    public static AvatarComponent CreateAvatar(GameObject container)
    {
        return container == null ? null : new AvatarComponent(container);
    }
}
