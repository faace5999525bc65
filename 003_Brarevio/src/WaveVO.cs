/*
 * Pairs a wave's enemy entries with its resource amounts. The constructor sets both, and only
 * OrderEnemyByDelay replaces the list afterwards.
 */
using System.Collections.Generic;
using System.Linq;

public class WaveVO
{
    public List<EnemyInformationVO> EnemyInformationVOs { get; private set; }
    public WaveResourceVO WaveResourceVO { get; private set; }

    public WaveVO(List<EnemyInformationVO> enemyInformations, WaveResourceVO waveResourceVO)
    {
        this.EnemyInformationVOs = enemyInformations;
        this.WaveResourceVO = waveResourceVO;
    }

    public void OrderEnemyByDelay()
    {
        // Assigns a new list sorted by ascending delay, with equal delays keeping their order.
        // Anyone holding the old list still sees the old order.
        EnemyInformationVOs = EnemyInformationVOs.OrderBy(i => i.delay).ToList();
    }
}
