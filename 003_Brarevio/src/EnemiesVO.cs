/*
 * Two reactive lists: enemy presenters now present, and the current enemy information entries.
 */
using UniRx;

public class EnemiesVO
{
    public ReactiveCollection<EnemyPresenter> existingEnemies = new ReactiveCollection<EnemyPresenter>();
    public ReactiveCollection<EnemyInformationVO> currentEnemyInformations = new ReactiveCollection<EnemyInformationVO>();
}
