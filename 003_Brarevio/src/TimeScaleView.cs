/*
 * Component with no members, implementing the level view and view interfaces.
 */
using UnityEngine;

public class TimeScaleView : MonoBehaviour , ILevelView, IView {
}
