/*
 * Slides a tutorial message up from 200 units below its resting position while fading the group
 * in, and later slides it 200 further up before destroying it. The resting position is read once
 * in Awake.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UniRx;
using System.Collections.Generic;
using System.Linq;

public class TutorialCanvas : MonoBehaviour
{
    [SerializeField] Transform tweenBase = null;
    Vector3 yDistance = Vector3.up * 200;

    CanvasGroup canvasGroup;
    List<Text> texts;
    Vector3 initialPosition;

    void Awake()
    {
        canvasGroup = GetComponent<CanvasGroup>();
        texts = GetComponentsInChildren<Text>().ToList();
        initialPosition = tweenBase.transform.position;
    }

    public void SetText(string text)
    {
        tweenBase.transform.DOKill(true);
        tweenBase.position = initialPosition - yDistance;
        canvasGroup.alpha = 0;
        // The counter i runs 0 to 14 over 15 frames, so alpha steps 0, 1/14, …, 1; the null check
        // stops writes once the object is destroyed.
        Observable.EveryUpdate()
            .Take(15)
            .Where((i) => canvasGroup != null)
            .Subscribe((i) => canvasGroup.alpha = (float)i / 14);
        tweenBase.DOMove(initialPosition, 0.5f);
        texts.ForEach((t) => t.text = text);
    }

    public void TweenAndDestroy()
    {
        tweenBase.transform.DOKill(true);
        tweenBase.position = initialPosition;
        tweenBase.DOMove(initialPosition + yDistance, 0.5f).OnComplete(() => Destroy(gameObject));
    }
}
