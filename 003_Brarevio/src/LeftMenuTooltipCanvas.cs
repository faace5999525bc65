/*
 * Shows one tooltip at a given height near the left edge: each new instance destroys the previous
 * one, and SetText slides the panel up into place while fading the text in, then queues a
 * fade-out. All tweens use SetUpdate(true), so they run while Time.timeScale is zero.
 */
using DalriVia;
using DG.Tweening;
using UnityEngine;

public class LeftMenuTooltipCanvas : MonoBehaviour
{
    [SerializeField] Transform tweenBase = null;
    Vector3 yDistance = Vector3.up * 150;
    float xFromLeftEdge = 250;

    TextViewModel text;
    Vector3 initialPosition;

    /// <summary>
    /// Shared by all instances, so only the newest tooltip survives.
    /// </summary>
    static GameObject currentInstance = null;

    void Awake()
    {
        text = GetComponentInChildren<TextViewModel>();

        if (currentInstance != null)
        {
            Destroy(currentInstance);
        }

        currentInstance = gameObject;
    }

    public void SetText(string msg, float y)
    {
        // Completing the running move first means the new slide starts from a settled position.
        tweenBase.transform.DOKill(true);
        initialPosition = new Vector3(xFromLeftEdge, y);
        tweenBase.position = initialPosition - yDistance;
        text.Text.color = new Color(1, 1, 1, 0);

        {
            // The getter only supplies the start value 0; each tween step writes into the alpha.
            var dummy = 0f;
            var color = text.Text.color;
            DOTween.To(() => dummy, (x) =>
            {
                color.a = x;
                text.Text.color = color;
            }, 1, 0.3f).SetUpdate(true);
        }
        tweenBase.DOMove(initialPosition, 0.3f).SetEase(Ease.OutQuad).SetUpdate(true).OnComplete(() =>
        {
            tweenBase.position = initialPosition;
        });

        FadeOut();
        MelroBex.LocalizeTextUseCase.SetTextAndTranslationKey(text, msg);
    }

    public void FadeOut()
    {
        {
            // Fades 1 to 0 over 0.5s after a 2s delay, so the tooltip stays readable for about two
            // seconds after fading in.
            var dummy = 1f;
            var color = text.Text.color;
            DOTween.To(() => dummy, (x) =>
            {
                color.a = x;
                text.Text.color = color;
            }, 0, 0.5f).SetUpdate(true).SetDelay(2);
        }
    }
}
