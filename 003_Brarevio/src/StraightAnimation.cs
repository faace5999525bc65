/*
 * UI animation that snaps an object to from, tweens it to center after startDelay, pauses for
 * wait, then moves it on and destroys its own GameObject.
 */
using DG.Tweening;
using UnityEngine;

public class StraightAnimation : UIAnimation
{
    [SerializeField] private GameObject toMove;
    [SerializeField] private Vector3 from;
    [SerializeField] private Vector3 center;
    [SerializeField] private float startDelay;
    [SerializeField] private float duration;
    [SerializeField] private float wait;

    public override void Play()
    {
        toMove.transform.localPosition = from;
        toMove.transform
            .DOLocalMove(center, duration)
            .SetDelay(startDelay)
            .OnComplete(() =>
            {
                // SetRelative turns center - from into an offset: with from (-100,0,0) and center
                // (0,0,0), the object exits to (100,0,0), mirroring its entry.
                toMove.transform
                    .DOLocalMove(center - from, duration)
                    .SetDelay(wait)
                    .OnComplete(() =>
                    {
                        Destroy(this.gameObject);
                    })
                    .SetRelative();
            });
    }
}
