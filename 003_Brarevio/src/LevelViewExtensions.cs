using UnityEngine;

public static class LevelViewExtensions
{
    /// <summary>
    /// Shared cache across all T; a mismatching T yields null.
    /// </summary>
    private static IController controller;
    public static T GetController<T>(this ILevelView view) where T : Component, IController
    {
        if (controller == null)
        {
            controller = (IController)GameObject.FindObjectOfType<T>();
        }
        return controller as T;
    }
}
