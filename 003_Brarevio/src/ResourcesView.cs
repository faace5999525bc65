/*
 * Holds three text views, one each for blue, red and green.
 */
using UnityEngine;


/// <summary>
/// キリンを表示する
/// </summary>
public class ResourcesView : MonoBehaviour, ILevelView, IView {
    public CommonTextView blueView;
    public CommonTextView redView;
    public CommonTextView greenView;
}
