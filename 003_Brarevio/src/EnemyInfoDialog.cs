/*
 * Runs an enemy info dialog that slides in from the right, shows the icon for one enemy type and
 * closes on a left click on its background.
 */
using DG.Tweening;
using Sirenix.OdinInspector;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UniRx;
using UniRx.Triggers;

public class EnemyInfoDialog : SerializedMonoBehaviour
{
    [SerializeField]
    Transform tweenTarget;

    public AnimationTextView nameText;
    public Image closeBackground;

    public Dictionary<EnemyType, AnimationUIView> icons;
    public Text unitAttackRateText;
    public Text unitAttackRangeText;
    public Text unitAttackFrequencyText;
    public Text unitAttackTargetText;
    public Text unitAttackSpecialText;
    public Text unitInfoText;

    void Start()
    {
        // A 30-unit box collider is created along with the dialog and destroyed together with it
        // when the dialog closes.
        var shield = new GameObject("ColliderShield");
        var collider = shield.AddComponent<BoxCollider>();
        collider.size = Vector3.one * 30f;

        var initialPosition = tweenTarget.position;
        // It starts 2000 units to the right and tweens back over 0.5 s; the completion callback
        // snaps it to the exact start position.
        tweenTarget.position += Vector3.right * 2000;
        tweenTarget.DOMove(initialPosition, 0.5f).OnComplete(()=> {
            tweenTarget.position = initialPosition;
        });
        closeBackground.OnPointerDownAsObservable()
            .Where(_ => Input.GetMouseButtonDown(0))
            .Subscribe(_ => {
                Destroy(gameObject);
                Destroy(shield);
            })
            .AddTo(this);
    }

    public void SetEnemyType(EnemyType enemyType)
    {
        icons.ToList().ForEach(kvp => {
            // Only the icon whose key matches enemyType stays active.
            kvp.Value.gameObject.SetActive(kvp.Key == enemyType);
        });
    }
}
