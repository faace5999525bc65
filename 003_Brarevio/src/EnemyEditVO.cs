/// <summary>
/// Enemy entry being edited, starting as Normal with delay 0 and health 1.
/// </summary>
public class EnemyEditVO : IVO
{
    public EnemyInformationVO editingEnemyInformationVO { get; private set; } = new EnemyInformationVO(EnemyType.Normal, 0, 1);
}
