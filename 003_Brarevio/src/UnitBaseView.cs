/*
 * Controls a unit model's visible body, its hit boxes and its spawn effects. Awake uses the DLC
 * skin body only when Steam is initialized and the skin pack setting is on; otherwise it uses the
 * default body. ActivateAttackHitBoxes also records the current scale, which ShowModelByScalling
 * restores later. The spawn animations drop the unit from above onto its placed position and end
 * with a smoke particle that is destroyed after 3 seconds.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// ユニットのViewクラス
/// </summary>
public class UnitBaseView : MonoBehaviour
{
    /// <summary>ユニットの攻撃を受けられるようにするコライダーのList</summary>
    [SerializeField] private List<GameObject> attackHitBoxes;

    /// <summary>初期化時のスケール</summary>
    private Vector3 initialScale;

    [SerializeField] private GameObject defaultUnitBase;
    [SerializeField] private GameObject dlc1UnitBase;

    /// <summary>
    /// 初期化
    /// </summary>
    private void Awake()
    {
        // Switches to the default body first, so the DLC body shows only when both checks pass.
        this.SetDLC1UnitBaseActive(false);
        if (SteamManager.Initialized && SingletonMonoBehaviour<OutGameSettingsVO>.Instance.IsDLCSkinPack1Enabled)
        {
            this.SetDLC1UnitBaseActive(true);
        }
    }

    /// <summary>
    /// DLC1のユニットのオン/オフ切り替え
    /// </summary>
    /// <param name="isDLC1UnitBaseActive">DLC1のユニットがアクティブかどうか</param>
    public void SetDLC1UnitBaseActive(bool isDLC1UnitBaseActive)
    {
        // If either body reference is unset, nothing is toggled.
        if (defaultUnitBase != null && dlc1UnitBase != null)
        {
            this.defaultUnitBase.SetActive(!isDLC1UnitBaseActive);
            this.dlc1UnitBase.SetActive(isDLC1UnitBaseActive);
        }
    }

    /// <summary>
    /// 攻撃を受けられるようにするコライダーのオン/オフ
    /// </summary>
    /// <param name="isActive">アクティブにする場合はtrue</param>
    public void ActivateAttackHitBoxes(bool isActive)
    {
        attackHitBoxes.ForEach(h => h.SetActive(isActive));
        // The scale is captured here and not in Awake. Until this runs, initialScale is zero, so
        // showing the model would shrink it to nothing.
        initialScale = transform.localScale;
    }

    /// <summary>
    /// ローカル座標でユニットの向きを変える まばたきや顔の表情だけ正面に向ける用
    /// </summary>
    /// <param name="pos">注視点</param>
    public void LookAtByBody(Vector3 pos)
    {
        transform.LookAt(pos);
        var angles = transform.eulerAngles;
        // Zeroing the X angle removes the pitch toward a raised point, so the unit stays upright
        // and turns only around Y.
        angles.x = 0;
        transform.eulerAngles = angles;
    }

    /// <summary>
    /// ユニットの発生アニメーションを再生する
    /// </summary>
    public void AnimateSpawnRandomly()
    {
        // The int overload excludes 2, so each of the two animations has an even chance.
        switch (Random.Range(0, 2))
        {
            case 0:
                this.PlaySpawn0Animation();
                break;
            case 1:
                this.PlaySpawn1Animation();
                break;
        }
    }

    /// <summary>
    /// 発生アニメーション(0)を再生する
    /// </summary>
    private void PlaySpawn0Animation()
    {
        // Completing earlier tweens first makes initialPosition the settled spot, not a point
        // partway through a fall.
        transform.DOKill(true);
        var initialPosition = transform.localPosition;
        // The unit starts 5 units up and falls back at a steady speed over 0.5 seconds.
        transform.localPosition += Vector3.up * 5;

        transform.DOLocalMove(initialPosition, 0.5f)
            .SetEase(Ease.Linear)
            .OnComplete(() =>
            {
                transform.localPosition = initialPosition;
            });

        var initialRotation = transform.localRotation;

        // Four relative 180° turns of 0.125 s each make two full spins in the same 0.5 s as the
        // fall. Afterwards the rotation is restored and smoke is spawned.
        transform
            .DOLocalRotate(Vector3.up * 180, 0.125f).SetRelative(true)
            .SetLoops(4, LoopType.Incremental)
            .SetEase(Ease.Linear)
            .OnComplete(() =>
            {
                transform.localRotation = initialRotation;
                ParticleSystem instance = SingletonMonoBehaviour<PrefabHolder>.Instance
                    .Instantiate(ParticleSystemType.EnemySpawnSmoke, transform.position, Quaternion.identity);
                instance.Play();
                Destroy(instance.gameObject, 3.0f);
            });
    }

    /// <summary>
    /// 発生アニメーション(1)を再生する
    /// </summary>
    private void PlaySpawn1Animation()
    {
        transform.DOKill(true);
        var initialPosition = transform.localPosition;
        // The unit starts 3 units up and falls over 0.75 seconds, speeding up as it goes (InQuad),
        // with smoke when it lands.
        transform.localPosition += Vector3.up * 3;

        transform.DOLocalMove(initialPosition, 0.75f)
            .SetEase(Ease.InQuad)
            .OnComplete(() =>
            {
                transform.localPosition = initialPosition;
                ParticleSystem instance = SingletonMonoBehaviour<PrefabHolder>.Instance
                    .Instantiate(ParticleSystemType.EnemySpawnSmoke, transform.position, Quaternion.identity);
                instance.Play();
                Destroy(instance.gameObject, 3.0f);
            });
    }

    /// <summary>
    /// スケールでユニットの表示/非表示を切り替える
    /// </summary>
    /// <param name="isShown">表示する場合はtrue</param>
    public void ShowModelByScalling(bool isShown)
    {
        if (isShown)
        {
            transform.localScale = initialScale;
        }
        else
        {
            // Hiding by zero scale leaves the object and its components active.
            transform.localScale = Vector3.zero;
        }
    }
}
