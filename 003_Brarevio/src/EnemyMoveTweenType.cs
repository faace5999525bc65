/// <summary>
/// Enemy movement tween: none, or a hopping move.
/// </summary>
public enum EnemyMoveTweenType
{
    None,
    Hop,
}
