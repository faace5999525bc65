/*
 * Drives a looping idle pulse on this object with DOTween and, once per `cycle` seconds, replaces
 * it with one randomly chosen action: a sideways shake, a scale pulse or a spinning hop. Each
 * action first kills every tween on the transform, runs its own tweens, may play the bubble
 * particle for the action's length, then queues the idle pulse again, delayed until the action
 * ends.
 */
using DG.Tweening;
using System;
using UnityEngine;


public class CrabAnimation : MonoBehaviour
{
    [SerializeField]
    private ParticleSystem crabBubble;

    [SerializeField]
    private float cycle;

    /// <summary>
    /// Chance from 0 to 1 that an action also plays the bubble particle.
    /// </summary>
    [SerializeField]
    private float bubble;

    private float timeElapsed;
    Vector3 initialPosition = Vector3.zero;

    private void Start()
    {
        initialPosition = this.transform.position;
        timeElapsed = 0;
        DoNormal(0);
    }

    private enum CrabAnimationType
    {
        Yoyo1,
        Scaling,
        Jump
    }


    private void DoYoyo1()
    {
        // Killing the idle tween fires its OnKill, which restores the scale before this action
        // starts.
        this.transform.DOKill();
        int count = 8;
        int sign = 1;
        float duration = .1f;
        float offset = .2f;
        // Eight steps start 0.2 s apart, alternating -0.2 and +0.2 on X and each returning, so the
        // shake lasts 8 × 0.2 = 1.6 s, matching the bubble and idle delay.
        for (int i = 0; i < count; i++)
        {
            sign *= -1;
            this.transform.DOMoveX(offset * sign, duration).SetEase(Ease.Linear).SetDelay(duration * 2 * i).SetRelative(true).SetLoops(2, LoopType.Yoyo).OnComplete(
                 () =>
                 {
                     // Snaps back to the position stored in Start, not the current one.
                     this.transform.position = initialPosition;
                 });
        }

        PlayBubble(duration * count * 2);

        DoNormal(duration * 2 * count);
    }  

    private void DoScale()
    {
        this.transform.DOKill();
        int count = 3;
        float duration = .2f;
        // Read after DOKill, so this is the scale already restored by the idle tween's OnKill.
        Vector3 initialScale = this.transform.localScale;
        // Relative 0.375 × scale: a scale of 1 grows to 1.375; six yoyo loops give three pulses
        // over 1.2 s.
        float mag = 1.5f / 4;
        this.transform.DOScale(initialScale * mag, duration).SetEase(Ease.Linear).SetRelative(true).SetLoops(count * 2, LoopType.Yoyo).OnComplete(
                () =>
                {
                    this.transform.localScale = initialScale;
                });

        PlayBubble(duration * count * 2);

        DoNormal(duration * 2 * count);
    }

    private void DoJump()
    {
        this.transform.DOKill();
        int count = 4;
        float duration = .2f;
        Vector3 initialRotation = this.transform.eulerAngles;
        float offset = 1f;
        var initialPosition = this.transform.position;
        // Eight incremental loops of 180° give four full turns, while the eight-loop Y yoyo gives
        // four 1-unit hops, both over 1.6 s.
        this.transform.DORotate(Vector3.up * 180, duration).SetEase(Ease.Linear).SetRelative(true).SetLoops(count * 2, LoopType.Incremental).OnComplete(
            () =>
            {
                this.transform.eulerAngles = initialRotation;
            });
        this.transform.DOMoveY(offset, duration).SetEase(Ease.Linear).SetRelative(true).SetLoops(count * 2, LoopType.Yoyo).OnComplete(
            () =>
            {
                this.transform.position = initialPosition;
            });

        PlayBubble(duration * count * 2);

        DoNormal(duration * 2 * count);
    }

    private void DoNormal(float delay)
    {
        // -1 loops forever; only a kill ends it, and OnKill then resets the scale.
        int count = -1;
        float duration = .6f;
        Vector3 initialScale = this.transform.localScale;
        float mag = 1.5f / 16;
        this.transform.DOScale(initialScale * mag, duration).SetEase(Ease.Linear).SetDelay(delay).SetRelative(true).SetLoops(count, LoopType.Yoyo).OnKill(
                () =>
                {
                    this.transform.localScale = initialScale;
                });
    }

    void Update()
    {
        timeElapsed += Time.deltaTime;
        // If `cycle` is shorter than an action (1.2–1.6 s), the next action cuts it off through
        // DOKill.
        if (cycle < timeElapsed)
        {
            timeElapsed = 0;
            // The int Range excludes its maximum, so each of the three types is equally likely.
            var type = (CrabAnimationType)Enum.ToObject(typeof(CrabAnimationType), UnityEngine.Random.Range(0, Enum.GetValues(typeof(CrabAnimationType)).Length));
       
            switch (type)
            {
                case CrabAnimationType.Yoyo1:
                    DoYoyo1();
                    break;
                case CrabAnimationType.Scaling:
                    DoScale();
                    break;
                case CrabAnimationType.Jump:
                    DoJump();
                    break;
            }
        }
    }

    private void PlayBubble(float duration)
    {
        if (UnityEngine.Random.Range(0f, 1f) < bubble)
        {
            var main = crabBubble.main;
            main.duration = duration;
            crabBubble.Play();
        }
    }

    private void OnDestroy()
    {
        this.transform.DOKill();
    }
}
