/*
 * Slides an object into its rest position. Awake records the local position and shifts the object
 * by from. Play then tweens from that offset back to rest after startDelay, and snaps to rest on
 * completion.
 */
using UnityEngine;
using DG.Tweening;
using UniRx;

public class CenterUIAnimation : UIAnimation
{
    [SerializeField] private GameObject toMove;
    [SerializeField] private Vector3 from;
    [SerializeField] private float startDelay;
    [SerializeField] private float duration;

    private Vector3 initialPosition;
    public void Awake()
    {
        initialPosition = toMove.transform.localPosition;
        toMove.transform.localPosition = initialPosition + from;
    }

    public override void Play()
    {
        toMove.transform.localPosition = initialPosition;
        toMove.transform.DOLocalMove(from, duration).From(true).SetRelative(true).SetDelay(startDelay)
            .OnComplete(() => toMove.transform.localPosition = initialPosition);
    }
}
