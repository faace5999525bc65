/*
 * When the observed unit's notified state becomes Attack, turns the model toward the first target
 * enemy and plays the particle system. If the target list is empty, nothing happens. The
 * subscription is tied to this component through AddTo, so it is disposed when the component's
 * GameObject is destroyed.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UniRx;
using System.Linq;
using DG.Tweening;

public class OnUnitAttackOptionLooksAtEnemyOC : ObserveVOView
{
	[SerializeField]
	private Transform model;
	[SerializeField]
	private ParticleSystem particleSystem;

	private UEUnitVO vo;

    public override void ObserveVO(IObservableVO given)
    {
		if (given is UEUnitVO vo)
		{
			vo.notifiedState
				.Where(s =>
				{
					return s == UEUnitState.Attack;
				})
				.Subscribe(_ =>
				{
					if (0 < vo.targetEnemies.Count)
					{
						var enemy = vo.targetEnemies.First();
						model.transform.LookAt(enemy.transform);
						particleSystem.Play();
					}
				})
				.AddTo(this);
		}
	}
}
