/*
 * Links the palette swatches and the hue, saturation and value sliders to the current unit type's
 * materials in PaletteHolder. On each change of unit type it rebuilds paletteVOs as HSV entries
 * from those materials. It then re-subscribes swatches and sliders under a new Observer object, so
 * the old type's links can be dropped together. Sliders write into the selected entry, and the
 * entry's properties recolor its swatch and material. Picking a swatch moves the selection and
 * reloads the sliders.
 */
using UnityEngine;
using UniRx;
using UniRx.Triggers;

public class VEColorPalettesUseCase
{
    /// <summary>
    /// Owns the subscriptions made for the current unit type. Destroying it disposes them all
    /// through AddTo.
    /// </summary>
    private GameObject observer;

    public void Initialize(VEView view, VEUnitVO unitVO, VEPaletteVOs paletteVOs)
    {
        SetSliderValues(view, unitVO, paletteVOs);

        //カラー作成
        unitVO.unitTypeSelector
            .ObserveEveryValueChanged(i => i.Index)
            .Subscribe(_ =>
            {
                //ObservableがSubscribe時に連打された時用にオブジェクトにまとめて管理する
                if (observer != null)
                {
                    Object.Destroy(observer);
                }
                observer = new GameObject("Observer");

                // The closures below capture this value, so their material writes go to the type
                // chosen at this moment, even after the selector moves on.
                var changedUnitType = unitVO.unitTypeSelector.GetValue();
                var colorPalette = PaletteHolder.Instance.unitPalettes[changedUnitType];

                paletteVOs.PaletteVOs = new System.Collections.Generic.List<VEPaletteVO>();
                colorPalette.materials.ForEach(m =>
                {
                    var rgb = m.color;
                    var h = 0.0f;
                    var s = 0.0f;
                    var v = 0.0f;

                    // Each palette material becomes an HSV entry with all three parts in the 0–1
                    // range, and the alpha is not kept.
                    Color.RGBToHSV(rgb, out h, out s, out v); // HSVに変換

                    //色VOの作成
                    var vo = new VEPaletteVO()
                    {
                        hue = new FloatReactiveProperty(h),
                        saturation = new FloatReactiveProperty(s),
                        value = new FloatReactiveProperty(v)
                    };

                    paletteVOs.PaletteVOs.Add(vo);

                });
                // The selection goes back to the first swatch. Forcing the notify fires the event
                // even if the index was already 0.
                paletteVOs.index.SetValueAndForceNotify(0);

                for (int i = 0; i < colorPalette.materials.Count; i++)
                {
                    // The closures get a per-iteration copy here, since they would otherwise all
                    // share the loop variable.
                    int index = i;
                    // Materials past the number of swatch views get palette entries but no swatch
                    // or color link, and extra views keep their old color.
                    if (index < view.colorPaletteViews.Count)
                    {
                        var materialColor = colorPalette.materials[index].GetColor("_Color");
                        var uIView = view.colorPaletteViews[index];
                        var image = uIView.GetComponent<UnityEngine.UI.Image>();
                        image.color = materialColor;

                        var vo = paletteVOs.PaletteVOs[index];
                        // Each property emits its current value on subscribe, so the color is
                        // written back at once. A change to any of hue, saturation or value
                        // rebuilds the full RGB and applies it to the swatch and the shared
                        // material: h 0, s 1, v 1 gives pure red.
                        vo.hue
                            .Subscribe(h =>
                            {
                                var rgb = GetRGBColor(vo);
                                image.color = rgb;
                                PaletteHolder.Instance.GetMaterial(changedUnitType, index).color = rgb;
                            })
                            .AddTo(observer);

                        vo.saturation
                            .Subscribe(h =>
                            {
                                var rgb = GetRGBColor(vo);
                                image.color = rgb;
                                PaletteHolder.Instance.GetMaterial(changedUnitType, index).color = rgb;
                            })
                            .AddTo(observer);

                        vo.value
                            .Subscribe(h =>
                            {
                                var rgb = GetRGBColor(vo);
                                image.color = rgb;
                                PaletteHolder.Instance.GetMaterial(changedUnitType, index).color = rgb;
                            })
                            .AddTo(observer);
                    }
                }

                // A slider move goes to whichever palette entry is selected when it happens, so
                // one set of sliders serves every swatch.
                view.hueSlider.OnValueChangedAsObservable()
                .Subscribe(h =>
                {
                    paletteVOs.GetSelectedPaletteVO().hue.SetValueAndForceNotify(h);
                })
                .AddTo(observer);

                view.saturationSlider.OnValueChangedAsObservable()
                .Subscribe(s =>
                {
                    paletteVOs.GetSelectedPaletteVO().saturation.SetValueAndForceNotify(s);
                })
                .AddTo(observer);

                view.valueSlider.OnValueChangedAsObservable()
                .Subscribe(v =>
                {
                    paletteVOs.GetSelectedPaletteVO().value.SetValueAndForceNotify(v);
                })
                .AddTo(observer);
            })
            .AddTo(view);

        //パレット選択
        paletteVOs.index
            .Subscribe(_ => SetSliderValues(view,unitVO,paletteVOs))
            .AddTo(view);

        // Pressing a swatch with any pointer button selects it, and the index subscription above
        // then loads its color into the sliders.
        for (int i = 0; i < view.colorPaletteViews.Count; i++)
        {
            int index = i;
            view.colorPaletteViews[index].SetAsScaleUI();
            view.colorPaletteViews[index].hitbox.OnPointerDownAsObservable()
                .Subscribe(_ => {
                    paletteVOs.index.SetValueAndForceNotify(index);
                })
                .AddTo(view);
        }
    }

    private Color GetRGBColor(VEPaletteVO paletteVO)
    {
        // HSVToRGB returns alpha 1, so every edit sets the material's alpha to 1.
        return Color.HSVToRGB(paletteVO.hue.Value, paletteVO.saturation.Value, paletteVO.value.Value);
    }

    private void SetSliderValues(VEView view, VEUnitVO unitVO, VEPaletteVOs paletteVOs)
    {
        //スライダー値変更
        UnitType type = unitVO.unitTypeSelector.GetValue();
        var materialColor = paletteVOs.GetSelectedMaterial(type).color;
        var h = 0.0f;
        var s = 0.0f;
        var v = 0.0f;
        // Setting a slider's value raises its change event when the value differs, so the slider
        // subscriptions also write these numbers into the selected entry.
        Color.RGBToHSV(materialColor, out h, out s, out v);
        view.hueSlider.value = h;
        view.saturationSlider.value = s;
        view.valueSlider.value = v;
    }
}
