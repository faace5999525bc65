/*
 * Named layers whose values are their positions, starting with Obstacle at 0.
 */
using UnityEngine;

public enum LayerName
{   //0
    Obstacle,
    InputAccepter,
    Unit,
    Default,
    UnplacebleObstacle,
    BottomCollider,
}
