using UnityEngine;

public static class LevelViewExtensions
{
    /// <summary>
    /// Keeps the controller found last; a destroyed one, or one that is not a T, is looked up again.
    /// </summary>
    private static Component controller;
    public static T GetController<T>(this ILevelView view) where T : Component, IController
    {
        if ((controller as T) == null)
        {
            controller = GameObject.FindObjectOfType<T>();
        }
        return controller as T;
    }
}
