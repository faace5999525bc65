/*
 * Component with no members, implementing the level-select and view interfaces.
 */
using UnityEngine;

public class LevelSelectUIManagerView : MonoBehaviour, ILevelSelectView, IView
{

}
