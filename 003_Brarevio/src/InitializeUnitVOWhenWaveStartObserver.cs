/*
 * Each time the game state becomes Wave, sets every unit's attack cooldown count to 10000 with a
 * forced notification, so subscribers react even when the value is unchanged.
 */
using System.Linq;
using UniRx;
using UnityEngine;

public static class InitializeUnitVOWhenWaveStartObserver
{
	public static void Observe(ReactiveCollection<UEUnitVO> unitVOs, GameStateVO gameStateVO)
	{
		// The subscription lives as long as this new scene object named Observer.
		GameObject gameObject = new GameObject("Observer");
		gameStateVO.gameState
		  .Where(s => s == GameState.Wave)
		  .Subscribe(s =>
		  {
			  unitVOs.ToList().ForEach(delegate (UEUnitVO vo)
			  {
				  vo.attackCooldownCount.SetValueAndForceNotify(10000);
			  });
		  })
		  .AddTo(gameObject);
	}
}
