/*
 * Restarts this object's DOTweenAnimation components, or also those on its children, every time
 * the object is enabled.
 */
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UniRx;
using UniRx.Triggers;
using UnityEngine;

public class OnActivatedRestartDoTweenComponent : MonoBehaviour {

    [SerializeField] private bool isIncludesChildTweens;
    private List<DOTweenAnimation> tweens = new List<DOTweenAnimation>();
    private void Awake()
    {
        if (isIncludesChildTweens)
        {
            tweens = GetComponentsInChildren<DOTweenAnimation>().ToList();

        }
        else
        {
            tweens = GetComponents<DOTweenAnimation>().ToList();
        }

        this.gameObject.OnEnableAsObservable()
            .Subscribe(_ =>
            {
                // First completes and kills any tween on each animation's transform, so restarts
                // begin from the start state; the list is gathered only once, in Awake.
                tweens.ForEach(t => t.transform.DOKill(true));
                tweens.ForEach(t => t.DORestart());
            })
            .AddTo(this);
    }
}
