/*
 * Terrain tile parts: hitbox, model parent, and placement and option flags.
 */
using UnityEngine;

public class EditableTerrainView : MonoBehaviour, IView
{
    public Collider hitbox;
    public GameObject modelParent;
    public bool canPlaceUnit = false;
    public bool isOption = false;
    public bool isGreenKiritanOption = false;
}
