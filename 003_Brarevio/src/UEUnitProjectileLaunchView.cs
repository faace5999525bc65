/*
 * Collects the unit and projectile VOs from separate ObserveVO calls, in either order, and starts
 * the launch observer on the call where both are present.
 */
using UnityEngine;

public class UEUnitProjectileLaunchView : ObserveVOView
{
    public ProjectilePresenter projectileView;

    [HideInInspector] public UEUnitVO unitVO;
    [HideInInspector] public ProjectilesVO projectilesVO;
    public override void ObserveVO(IObservableVO vo)
    {
        if (vo is UEUnitVO) this.unitVO = (UEUnitVO)vo;
        if (vo is ProjectilesVO) this.projectilesVO = (ProjectilesVO)vo;

        if (unitVO != null && projectilesVO != null)
        {
            UEUnitProjectileLaunchObserver.Observe(this, unitVO, projectilesVO);
        }
    }
}
