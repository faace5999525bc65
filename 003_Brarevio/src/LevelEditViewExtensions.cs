using UnityEngine;

public static class LevelEditViewExtensions
{
    /// <summary>
    /// Keeps the controller found last; a destroyed one, or one that is not a T, is looked up again.
    /// </summary>
    private static Component controller;
    public static T GetController<T>(this ILevelEditView view) where T : Component, ICommonRepository
    {
        if ((controller as T) == null)
        {
            controller = GameObject.FindObjectOfType<T>();
        }
        return controller as T;
    }
}
