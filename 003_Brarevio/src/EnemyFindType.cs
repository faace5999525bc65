/// <summary>
/// Ways to find enemies: in front, all of them, or at points.
/// </summary>
public enum EnemyFindType
{
    Front,All,Points,
}
