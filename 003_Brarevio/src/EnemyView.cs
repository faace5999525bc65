/*
 * Unity view for one enemy. It draws a screen-space health bar, plays spawn, hit, death and
 * ground-hop effects with DOTween, and passes jump updates to an optional JumpMoveEffectVO.
 * Initialize moves the health bar's canvas to the scene root so it does not follow the enemy's
 * transform, and OnDestroy destroys that canvas. The presenter calls UpdateHealthBarPositions
 * every frame and UpdateJump every physics frame, while OnMoveStateChanged switches the flying
 * particles and the ground tween to match the move state.
 */
using DG.Tweening;
using System.Collections.Generic;
using UniRx;
using UnityEngine;

public class EnemyView : MonoBehaviour
{
  [SerializeField]
  private EnemyAnimationView animationView;
  [SerializeField]
  private EnergyBar healthBar;
  private Canvas healthBarCanvas;
  public GameObject Body
  {
    get
    {
      return body;
    }
    private set
    {
      body = value;
    }
  }
  [SerializeField]
  private GameObject body;
  [SerializeField]
  private List<ParticleSystem> flyingParticles;

  [SerializeField]
  private Vector2 healthBarOffset;

  // 最後にくっついた接地面から地面に向かっていくベクトル
  public Vector2 groundingVector;

  // 最後に離れた接地面から空中に向かっていくベクトル
  public Vector2 flyingVector;

  // 最後にくっついた壁面から壁面に向かっていくベクトル
  public Vector2 climbingVector;

  public ColliderManager groundingTrigger;
  public ColliderManager climbingTrigger;

  /// <summary>
  /// UpdateHealthBarPositions skips this many calls before tracking: 2 becomes 1, then 0, and the
  /// third call moves the bar.
  /// </summary>
  int healthBarShowDelayFrame = 2;

  public Vector3 currentAngle = Vector3.zero;

  private Vector3 initialBodyLocalPosition;

  [SerializeField]
  private EnemyMoveTweenType groundTweenType;

  public bool CanJump = false;

  public JumpMoveEffectVO jumpMoveEffectVO;


  public void Initialize(int health, EnemyMoveModel moveModel)
  {
    // Stored so the hop tween can reset the body to its rest position.
    initialBodyLocalPosition = Body.transform.localPosition;
    healthBar.SetValueMin(0);
    healthBar.SetValueMax(health);
    healthBarCanvas = healthBar.GetComponentInParent<Canvas>();
    // Moves the canvas to the scene root, which is why OnDestroy has to destroy it separately.
    healthBarCanvas?.transform.SetParent(null);
    UpdateHealthBarValue(health);
    // A jump object exists only if CanJump was set before Initialize; otherwise every jump call
    // below does nothing.
    jumpMoveEffectVO = CanJump ? new JumpMoveEffectVO() : null;
    jumpMoveEffectVO?.Initialize(this, moveModel);

  }

  public void UpdateHealthBarValue(int health)
  {
    healthBar.SetValueCurrent(health);
  }

  public void SetHealthBarPositions(Vector3 position)
  {
    // Uses the given world position, whereas UpdateHealthBarPositions uses this transform's
    // position.
    healthBar.transform.position =
      RectTransformUtility.WorldToScreenPoint(Camera.main, position) + healthBarOffset;
  }

  public void UpdateHealthBarPositions()
  {
    if(0 < healthBarShowDelayFrame)
    {
      healthBarShowDelayFrame --;
      return;
    }
    healthBar.transform.position =
      RectTransformUtility.WorldToScreenPoint(Camera.main, transform.position) + healthBarOffset;
  }

  public void UpdateAngles(Vector3 angles)
  {
    transform.eulerAngles = angles;
  }

  public void PlaySpawnParticle()
  {
    var particle = SingletonMonoBehaviour<PrefabHolder>.Instance.Instantiate(ParticleSystemType.EnemySpawnSmoke, transform.position, Quaternion.identity);
    particle.Play();
    Destroy(particle.gameObject, 3f);
  }

  internal void PlayDeadAnimation()
  {
    // Animates a detached copy of the body: it rises 1.5 units over 1 s and spins 720° over 1.25
    // s. From 1 s it shrinks to zero over 0.5 s, plays the death sound as the shrink starts, and
    // destroys itself when done.
    var clone = Instantiate(Body);
    clone.transform.SetParent(Body.transform.parent);
    clone.transform.position = Body.transform.position;
    clone.transform.localScale = Body.transform.lossyScale;
    clone.transform.SetParent(null);
    clone.transform.DOMove(clone.transform.position + Vector3.up * 1.5f, 1f);
    clone.transform.DOLocalRotate(clone.transform.localEulerAngles + Vector3.up * 720f, 1.25f, RotateMode.FastBeyond360);
    clone.transform.DOScale(0f, 0.5f)
      .SetEase(Ease.InBack)
      .SetDelay(1f)
      .OnStart(() =>
      {
        SingletonMonoBehaviour<SoundManager>.Instance.Play(SE.EnemyDead);
      })
      .OnComplete(() =>
      {
        Destroy(clone.gameObject);
      });
  }

  public void PlayDeadParticle()
  {
    var particle = SingletonMonoBehaviour<PrefabHolder>.Instance.Instantiate(ParticleSystemType.EnemyDestroy, transform.position, Quaternion.identity);
    particle.Play();
    Destroy(particle.gameObject, 3f);
  }

  public void OnAttacked()
  {
    // Completing running tweens first lets the captured localPosition be a settled pose rather
    // than one in mid-shake.
    body.transform.DOKill(true);
    Vector3 localPosition = body.transform.localPosition;
    body.transform.DOShakePosition(0.5f, 1.5f, 50, 90, false, true)
      .OnComplete(() =>
      {
        // Puts back the pre-shake position so that any offset left by the shake is removed.
        body.transform.localPosition = localPosition;
      });
  }

  public void CancelJump()
  {
    jumpMoveEffectVO?.CancelJump();
  }

  public void OnMoveStateChanged(MoveState state)
  {
    // Stops all flying particles first, so that only the Flying state plays them again; Climbing
    // plays nothing.
    flyingParticles?.ForEach((p) => p.Stop());
    switch (state)
    {
      case MoveState.Climbing:
        break;
      case MoveState.Flying:
        flyingParticles?.ForEach(p => p.Play());
        break;
      case MoveState.Grounding:
        PlayGroundTween(groundTweenType);
        break;
    }
  }

  void OnDestroy()
  {
    if (healthBarCanvas != null)
    {
      Destroy(healthBarCanvas.gameObject);
    }
  }

  private void PlayGroundTween(EnemyMoveTweenType type)
  {
    switch (type)
    {
      case EnemyMoveTweenType.Hop:
        // The reset before a relative move keeps repeated calls from stacking offsets onto the
        // body.
        body.transform.DOKill(true);
        body.transform.localPosition = initialBodyLocalPosition;
        // Bobs the body 0.3 units up and back down every 0.75 s, looping with no end until the
        // tween is killed.
        body.transform.DOLocalMoveY(0.3f, 0.75f).SetRelative(true).SetLoops(-1, LoopType.Yoyo)
          .OnComplete(() =>
          {
            body.transform.localPosition = initialBodyLocalPosition;
          });
        break;
    }
  }

  public void UpdateJump(MoveState state)
  {
    jumpMoveEffectVO?.UpdateOnPhysicsFrame(state == MoveState.Grounding);
    // The jump animation plays only when the jump object reports that a jump has started.
    if(jumpMoveEffectVO != null && jumpMoveEffectVO.ConsumeIsStartJump())
    {
      animationView?.Play(EnemyAnimationState.Jump);
    }
  }
}
