/*
 * Drives a unit's visual reactions from its notified state: a state change can set an eye
 * animation, restart an Animator clip, or run DOTween hops and spins on tweenObject. Spawn and
 * Kill tweens notify Idle themselves when they finish, and the Animator's attack behaviour sets
 * Idle when the attack clip exits, so these states lead back to Idle unless the view cancels the
 * tween. Observe reads view.animator directly, so it must run after the view has found its
 * animator and eyes. Subscriptions tied with AddTo end when the view is destroyed.
 */
using System;
using DG.Tweening;
using UniRx;

public class UEUnitAnimationObserver
{
    public static void Observe(UEUnitAnimationView view, UEUnitVO vo)
    {
        // Runs for every state listed in the view's map; a forced notify of the same state replays
        // the eye animation.
        vo.notifiedState.Where(s => view.eyeAnimationTypes.ContainsKey(s))
            .Subscribe(s => view.eyes.Animate(view.eyeAnimationTypes[s]))
            .AddTo(view);

        vo.notifiedState.Where(s => s == UEUnitState.Spawn)
            .Subscribe(s =>
            {
                // Turn to face the main camera, then zero pitch and roll so the unit stays upright
                // and only its yaw changes.
                view.tweenObject.transform.LookAt(UnityEngine.Camera.main.transform);
                var euler = view.tweenObject.transform.eulerAngles;
                euler = new UnityEngine.Vector3(0f, euler.y, 0f);
                view.tweenObject.transform.eulerAngles = euler;
                // Random.Range with int bounds excludes the upper bound, so this yields 0 or 1 and
                // picks either spawn animation with equal odds.
                switch (UnityEngine.Random.Range(0, 2))
                {
                    case 0: PlaySpawn1Animation(view, vo); break;
                    case 1: PlaySpawn2Animation(view, vo); break;
                }
            })
            .AddTo(view);

        vo.notifiedState.Where(s => s == UEUnitState.Idle)
            .Subscribe(s => view.animator.PlayInFixedTime("Idle", 0, 0f))
            .AddTo(view);

        // GetBehaviour returns null when the controller has no such state behaviour; the null
        // checks then leave attacks without the look-at toggle and without the return to Idle.
        var attackBehaviour = view.animator.GetBehaviour<AttackAnimationBehaviour>();
        // While the attack clip plays, the finder stops turning the unit toward enemies, so the
        // unit keeps its facing for the whole clip.
        attackBehaviour?.enterSubject
            .Subscribe(i => vo.isLookAtEnemy.SetValueAndForceNotify(false));

        attackBehaviour?.exitSubject
            .Subscribe(i =>
            {
                // When the clip exits, the unit resumes facing enemies and returns to Idle, which
                // also replays Idle's eye animation and clip.
                vo.isLookAtEnemy.SetValueAndForceNotify(true);
                vo.notifiedState.SetValueAndForceNotify(UEUnitState.Idle);
            });
        vo.notifiedState.Where(s => s == UEUnitState.Attack)
            .Subscribe(s => view.animator.PlayInFixedTime("Attack", 0, 0f))
            .AddTo(view);

        vo.notifiedState.Where(s => s == UEUnitState.Kill)
            .Subscribe(s => PlayKillAnimation(view, vo))
            .AddTo(view);
    }

    private static void PlayKillAnimation(UEUnitAnimationView view, UEUnitVO vo)
    {
        if (view.tweenObject == null) return;

        var transform = view.tweenObject.transform;
        // A cancelled tween skips the whole block, including the Idle notify, so the unit stays in
        // Kill.
        if (!view.IsCancelTween(AnimationTweenType.Kill))
        {
            // Completing earlier tweens rather than just stopping them runs their OnComplete
            // restores first, so the position and rotation captured below are the rest pose.
            transform.DOKill(true);
            var initialPosition = transform.localPosition;
            // Moves 0.5 up over 0.2 s with 6 yoyo loops, giving three up-and-down hops over 1.2 s
            // after a 0.2 s delay; the final reset removes float drift.
            transform.DOLocalMoveY(0.5f, 0.2f).SetRelative().SetDelay(0.2f).SetLoops(6, LoopType.Yoyo)
                .OnComplete(() => transform.localPosition = initialPosition);

            var initialRotation = transform.localRotation;
            // Uses the same timing as the hop: 6 incremental 180° steps of 0.2 s turn the unit
            // 1080°, three full turns, ending with the hops; only this callback sends Idle.
            transform.DOLocalRotate(UnityEngine.Vector3.up * 180f, 0.2f).SetRelative().SetDelay(0.2f).SetEase(Ease.Linear).SetLoops(6, LoopType.Incremental)
                .OnComplete(() =>
                {
                    transform.localRotation = initialRotation;
                    vo.notifiedState.SetValueAndForceNotify(UEUnitState.Idle);
                });
        }
    }

    private static void PlaySpawn1Animation(UEUnitAnimationView view, UEUnitVO vo)
    {
        var transform = view.tweenObject.transform;
        view.animator.PlayInFixedTime("Spawn1", 0, 0f);
        if (!view.IsCancelTween(AnimationTweenType.Spawn1))
        {
            transform.DOKill(true);
            var initialPosition = transform.localPosition;
            // From(true) makes the offset relative, so the unit starts 5 units above its current
            // world position and falls linearly back to it in 0.5 s.
            transform.DOMove(UnityEngine.Vector3.up * 5f, 0.5f).From(true).SetEase(Ease.Linear)
                .OnComplete(() => transform.localPosition = initialPosition);

            var initialRotation = transform.localRotation;
            // Four incremental 180° steps of 0.125 s give two full turns in the same 0.5 s as the
            // fall, so the smoke and the Idle notify come when the unit lands.
            transform.DOLocalRotate(UnityEngine.Vector3.up * 180f, 0.125f).SetRelative().SetLoops(4, LoopType.Incremental).SetEase(Ease.Linear)
                .OnComplete(() =>
                {
                    transform.localRotation = initialRotation;
                    // The smoke appears at the landed world position, plays once and is destroyed
                    // after 3 s on its own.
                    var particle = SingletonMonoBehaviour<PrefabHolder>.Instance.Instantiate(ParticleSystemType.EnemySpawnSmoke, transform.position, UnityEngine.Quaternion.identity);
                    particle.Play();
                    UnityEngine.Object.Destroy(particle.gameObject, 3f);
                    vo.notifiedState.SetValueAndForceNotify(UEUnitState.Idle);
                });
        }
    }

    private static void PlaySpawn2Animation(UEUnitAnimationView view, UEUnitVO vo)
    {
        var transform = view.tweenObject.transform;
        view.animator.PlayInFixedTime("Spawn2", 0, 0f);
        if (!view.IsCancelTween(AnimationTweenType.Spawn2))
        {
            transform.DOKill(true);
            var initialPosition = transform.localPosition;
            // The unit is lifted 3 units first, then falls back the same relative 3 units in 0.75
            // s; InQuad makes the fall speed up toward landing.
            transform.localPosition += UnityEngine.Vector3.up * 3f;
            transform.DOLocalMove(UnityEngine.Vector3.down * 3f, 0.75f).SetRelative().SetEase(Ease.InQuad)
                .OnComplete(() =>
                {
                    transform.localPosition = initialPosition;
                    var particle = SingletonMonoBehaviour<PrefabHolder>.Instance.Instantiate(ParticleSystemType.EnemySpawnSmoke, transform.position, UnityEngine.Quaternion.identity);
                    particle.Play();
                    UnityEngine.Object.Destroy(particle.gameObject, 3f);
                    vo.notifiedState.SetValueAndForceNotify(UEUnitState.Idle);
                });
        }
    }
}
