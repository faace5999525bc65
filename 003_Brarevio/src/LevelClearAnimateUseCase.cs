/*
 * Plays a level-clear animation on a transform. After stopping its running tweens, it spins three
 * full turns about local up over 0.6 s and hops 2.5 units up and back over 0.6 s. Each tween
 * restores its starting value when it completes.
 */
using DG.Tweening;
using UnityEngine;

public static class LevelClearAnimateUseCase
{
  public static void Execute(Transform transform)
  {
    transform.DOKill();

    var initialAngles = transform.localEulerAngles;
    var initialPosition = transform.localPosition;

    // クリア後の回転アニメーション
    transform
      .DOLocalRotate(Vector3.up * 1080, 0.6f, RotateMode.LocalAxisAdd)
      .SetEase(Ease.OutQuad).OnComplete(() =>
      {
        transform.localEulerAngles = initialAngles;
      });

    // クリア後のジャンプアニメーション
    transform.DOLocalMoveY(initialPosition.y + 2.5f, 0.3f)
      .SetEase(Ease.OutQuad)
      .SetLoops(2, LoopType.Yoyo)
      .OnComplete(() =>
      {
        transform.localPosition = initialPosition;
      });
  }
}
