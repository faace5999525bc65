/// <summary>
/// Rules for picking enemies: nearest, several, grounded, or nearest flying falling back to
/// nearest.
/// </summary>
public enum EnemySearchType
{
    Nearest,Multiple,
    SingleGrounding,
    NearestFlyingOrNearest
}
