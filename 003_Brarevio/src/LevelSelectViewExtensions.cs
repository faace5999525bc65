using UnityEngine;

public static class LevelSelectViewExtensions
{
    /// <summary>
    /// One cache for all T; a later call with another type returns null from the as cast.
    /// </summary>
    private static ICommonRepository controller;
    public static T GetController<T>(this ILevelSelectView view) where T : Component, ICommonRepository
    {
        if (controller == null)
        {
            controller = (ICommonRepository)GameObject.FindObjectOfType<T>();
        }
        return controller as T;
    }
}
