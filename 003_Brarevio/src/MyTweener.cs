/*
 * Extension method that plays one of several DOTween presets on a transform, chosen by TweenType.
 * Every preset except RotateEndless captures its starting position, scale or rotation and restores
 * it in OnComplete, so the transform ends where it began. FocusZoom, ShakeMenuLeft and
 * SwitchMenuIn use independent update, so they still run while Time.timeScale is 0.
 */
using DG.Tweening;
using UnityEngine;

public static class MyTweener
{
  /// <summary>
  /// With isDoKill true, running tweens are completed first, so the new tween starts from the resting
  /// state; with false, it stacks on them. Unlisted tween types do nothing.
  /// </summary>
  public static void Tween(this Transform transform, TweenType tweenType, bool isDoKill = true)
  {
    if (isDoKill)
    {
      transform.DOKill(true);
    }

    switch (tweenType)
    {
      case TweenType.FocusZoom:
        TweenZoom(transform);
        break;
      case TweenType.ShakeMenuLeft:
        TweenShakeMenuLeft(transform);
        break;
      case TweenType.SwitchMenuIn:
        TweenSwitchMenu(transform);
        break;
      case TweenType.PlaceTerrain:
        TweenLevelEditorPlace(transform);
        break;
      case TweenType.RotateEndless:
        TweenRotate(transform);
        break;
      case TweenType.ZoomIn:
        TweenZoomIn(transform);
        break;
      case TweenType.CharacterJump:
        TweenCharacterJump(transform);
        break;
    }
  }

  private static void TweenCharacterJump(Transform transform)
  {
    // Always completes running tweens, so isDoKill has no effect for this type.
    transform.DOKill(true);

    var initialPosition = transform.localPosition;

    // After a 0.2 s delay, six 0.2 s yoyo loops go up 0.5 units and back three times, 1.2 s in
    // all. The incremental rotation below adds 180° six times, 1080°, which is three full turns.
    transform.DOLocalMoveY(0.5f, 0.2f)
      .SetRelative()
      .SetDelay(0.2f)
      .SetLoops(6, LoopType.Yoyo)
      .OnComplete(() => { transform.localPosition = initialPosition; });

    var initialRotation = transform.localRotation;

    transform.DOLocalRotate(Vector3.up * 180, 0.2f)
      .SetRelative()
      .SetDelay(0.2f)
      .SetEase(Ease.Linear)
      .SetLoops(6, LoopType.Incremental)
      .OnComplete(() => { transform.localRotation = initialRotation; });
  }

  private static void TweenRotate(Transform transform)
  {
    // Adds 180° every 3 s; -1 loops means endless, so only a DOKill stops it.
    transform.DORotate(Vector3.up * 180, 3.0f)
      .SetRelative()
      .SetLoops(-1, LoopType.Incremental)
      .SetEase(Ease.Linear);
  }

  private static void TweenSwitchMenu(Transform transform)
  {
    var initialPosition = transform.localPosition;

    // With From(true) and SetRelative, the tween starts 400 units left of the current position and
    // slides back in over 0.25 s.
    transform.DOLocalMoveX(-400f, 0.25f).From(true)
      .SetUpdate(isIndependentUpdate: true).SetRelative()
      .OnComplete(() => { transform.localPosition = initialPosition; });
  }

  private static void TweenLevelEditorPlace(Transform transform)
  {
    var initialPosition = transform.localPosition;
    // Starts 3 units above in world y and drops into place over 0.75 s; the restore afterwards
    // uses the local position.
    transform.DOMoveY(transform.position.y + 3f, 0.75f).From().OnComplete(() =>
      transform.localPosition = initialPosition);
  }

  private static void TweenZoom(Transform transform)
  {
    var initialScale = transform.localScale;

    transform.DOScale(initialScale * 1.3f, 0.1f).SetLoops(2, LoopType.Yoyo).SetUpdate(isIndependentUpdate: true)
      .OnComplete(() => transform.localScale = initialScale);
  }

  private static void TweenShakeMenuLeft(Transform transform)
  {
    var initialPosition = transform.localPosition;

    // Four yoyo loops of 0.075 s move 15 units left and back twice, 0.3 s in all.
    transform.DOLocalMoveX(-15f, 0.075f).SetLoops(4, LoopType.Yoyo).SetUpdate(isIndependentUpdate: true).SetRelative()
      .OnComplete(() => transform.localPosition = initialPosition);
  }

  private static void TweenZoomIn(Transform transform)
  {
    var initialScale = transform.localScale;

    // Grows from zero scale back to the current scale over 0.25 s.
    transform.DOScale(0f, 0.25f).From().OnComplete(() => transform.localScale = initialScale);
  }
}
