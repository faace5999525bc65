using System;

public abstract partial class SoundPlayer<T>
{
    /// <summary>
    /// Clips are listed in the enum's order, so a sound's index is its enum value.
    /// </summary>
    protected int GetIndex(T type)
    {
        return Convert.ToInt32(type);
    }
}
