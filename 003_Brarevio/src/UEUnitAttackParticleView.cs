/*
 * Holds the inspector settings for attack effects, and either prefab may be left empty. Passing a
 * UEUnitVO starts UEUnitAttackParticleObserver.
 */
using UnityEngine;

public class UEUnitAttackParticleView : ObserveVOView
{
    public bool isGlobalUnitParticleDirection = false;
    public GameObject unitBase;
    public ParticleSystem attackUnitParticle;
    public ParticleSystem attackEnemyParticle;

    public override void ObserveVO(IObservableVO vo)
    {
        if (vo is UEUnitVO) UEUnitAttackParticleObserver.Observe(this, (UEUnitVO)vo);
    }
}
