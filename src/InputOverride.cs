/// <summary>
/// Override modes stored on an InputActionLayer: NONE or BLOCK_OTHERS.
/// </summary>
public enum InputOverride
{
    NONE,
    BLOCK_OTHERS
}
