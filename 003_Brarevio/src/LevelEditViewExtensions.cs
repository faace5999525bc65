using UnityEngine;

public static class LevelEditViewExtensions
{
    /// <summary>
    /// One cache is shared by every T, so the first type found is returned for later calls; a
    /// different T then gives null through the as cast.
    /// </summary>
    private static ICommonRepository controller;
    public static T GetController<T>(this ILevelEditView view) where T : Component, ICommonRepository
    {
        if (controller == null)
        {
            controller = (ICommonRepository)GameObject.FindObjectOfType<T>();
        }
        return controller as T;
    }
}
