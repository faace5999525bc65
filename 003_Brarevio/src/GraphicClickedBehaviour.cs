/*
 * Base class that calls OnClicked when its graphic is clicked with the left mouse button.
 */
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.UI;

public abstract class GraphicClickedBehaviour : MonoBehaviour
{
    public Graphic graphic;

    private void Awake()
    {
        // Clicks from any button arrive here; the filter keeps only left-button releases.
        graphic.OnPointerClickAsObservable()
            .Where(_ => Input.GetMouseButtonUp(0))
            .Subscribe(_ =>
            {
                OnClicked();
            })
            .AddTo(this);
    }

    protected abstract void OnClicked();
}
