/*
 * Gives views the scene's CommonController, cached after the first search. Asking for a T that the
 * controller isn't returns null.
 */
using UnityEngine;

//
//GameViewを拡張する
//
public static class ViewExtensions
{
    private static IController commonController;
    public static T GetCommonController<T>(this IView view) where T : Component, IController
    {
        if (commonController == null)
        {
            commonController = GameObject.FindObjectOfType<CommonController>();
        }
        return commonController as T;
    }
}
