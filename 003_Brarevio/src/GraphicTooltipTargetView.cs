/*
 * Shows a tooltip canvas with tooltipText whenever the pointer enters this object's graphic.
 */
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

[RequireComponent(typeof(MaskableGraphic))]
public class GraphicTooltipTargetView : AbstractTooltipView
{
    MaskableGraphic graphic;
    [SerializeField] bool isBottom;

    void Start()
    {
        graphic = GetComponent<MaskableGraphic>();

        graphic.OnPointerEnterAsObservable()
            .Subscribe(_ =>
            {
                // A new LeftMenuTooltipCanvas is instantiated on every entry; with isBottom set it
                // sits at a fixed height of 50 instead of the graphic's y.
                var template = SingletonMonoBehaviour<PrefabHolder>.Instance.Instantiate<LeftMenuTooltipCanvas>(MyPrefabType.LeftMenuTooltipCanvas);
                var y = isBottom ? 50f : graphic.transform.position.y;
                template.SetText(tooltipText, y);
            })
            .AddTo(gameObject);
    }
}
