/*
 * Base class that calls OnDowned when its graphic is pressed with the left mouse button.
 */
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.UI;

public abstract class GraphicDownBehaviour : MonoBehaviour
{
    public Graphic graphic;

    private void Awake()
    {
        // The filter keeps only presses where the left button went down this frame.
        graphic.OnPointerDownAsObservable()
            .Where(_ => Input.GetMouseButtonDown(0))
            .Subscribe(_ =>
            {
                OnDowned();
            })
            .AddTo(this);
    }

    protected abstract void OnDowned();
}
