/*
 * Slides a menu panel in and out with DOTween. HideBeforeInitialize must run before Initialize or
 * Show, because it records the resting localPosition that both of them use. Show starts the panel
 * at initialPosition plus from and tweens it back by -from; Hide parks it 3000 units to the right.
 */
using System.Linq;
using DG.Tweening;
using UnityEngine;

public class LevelMenu : MonoBehaviour, IInitializer
{
    [SerializeField]
    private Vector3 from = default;
    [SerializeField]
    private float duration = default;
    [SerializeField]
    private bool isShownFirst = default;
    [SerializeField]
    private float firstDelay = default;

    Vector3 initialPosition;

    public void HideBeforeInitialize()
    {
        initialPosition = transform.localPosition;
        Hide();
    }

    public void Initialize()
    {
        if (isShownFirst)
        {
            Show(firstDelay, false);
        }
        else
        {
            Hide();
        }
    }

    public void Show(float delay, bool doHideOthers)
    {
        if(doHideOthers) FindObjectsOfType<LevelMenu>().ToList().ForEach(m => m.Hide());
        // Passing true completes any running tween first, so an interrupted slide cannot leave the
        // panel partway.
        transform.DOKill(true);
        transform.localPosition = initialPosition + from;
        // The completion callback snaps to the exact resting position, so the relative move cannot
        // drift it.
        transform.DOLocalMove(-from, duration).SetRelative(true).SetDelay(delay).OnComplete(()=> { transform.localPosition = initialPosition; });
    }

    public void Hide()
    {
        transform.DOKill(true);
        transform.localPosition = initialPosition + Vector3.right * 3000f;
    }
}
