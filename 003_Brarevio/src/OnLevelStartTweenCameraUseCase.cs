/*
 * Plays the level-start camera intro. The field of view snaps to 15, then eases to 25 while the
 * height eases to 1.5, both over 2 seconds after a half-second delay. Meanwhile the y angle turns
 * 90 degrees per 10 seconds in an endless incremental loop, which is killed on the first state
 * other than Start.
 */
using DG.Tweening;
using UniRx;

internal class OnLevelStartTweenCameraUseCase
{
	internal static void Execute(
		CameraVO cameraVO,
		GameStateVO gameStateVO
	)
	{
		cameraVO.fov.Value = 15;
		Tween tween1 = DOTween
			.To(() => cameraVO.fov.Value, f => cameraVO.fov.Value = f, 25f, 2f)
			.SetDelay(0.5f)
			.SetEase(Ease.OutBack);
		Tween tween2 = DOTween
			.To(() => cameraVO.height.Value, f => cameraVO.height.Value = f, 1.5f, 2f)
			.SetDelay(0.5f)
			.SetEase(Ease.OutBack);
		float initialAngle = cameraVO.yAngle.Value;
		Tween tween = DOTween
			.To(() => cameraVO.yAngle.Value, f => cameraVO.yAngle.Value = f, initialAngle + 90, 10)
			.SetLoops(-1, LoopType.Incremental)
			.SetEase(Ease.Linear);

		gameStateVO.gameState
			.Where(s => s != GameState.Start)
			.First()
			.Subscribe(_ => { tween.Kill(true); });
	}
}
