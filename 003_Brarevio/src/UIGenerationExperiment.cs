/*
 * Builds a float slider, a UnitType enum slider and an integer slider on a generated canvas,
 * stacked in that order. The enum slider is bound both ways to enumRP, and the float slider feeds
 * frp one way.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UniRx;

public class UIGenerationExperiment : MonoBehaviour
{
    ReactiveProperty<UnitType> enumRP = new ReactiveProperty<UnitType>();
    FloatReactiveProperty frp = new FloatReactiveProperty();
    // Start is called before the first frame update
    void Start()
    {
        var generatedUICanvas = SingletonMonoBehaviour<PrefabHolder>.Instance
            .Instantiate<GeneratableUICanvas>(MyPrefabType.GeneratableUICanvas);

        var generatedFloatSlider = (GeneratableSlider)generatedUICanvas.Generate(ObservableUIType.FloatSlider);
        var generatedEnumSlider = generatedUICanvas.Generate<UnitType>();
        var generatedSlider = generatedUICanvas.Generate(ObservableUIType.IntSlider);

        generatedEnumSlider.SetLabel("UnitType");
        var enumSlider = generatedEnumSlider.slider;
        enumSlider.value = (int)enumRP.Value;
        enumSlider.minValue = 0;
        // The rounded slider value indexes UnitType's values, so this range assumes UnitType
        // declares at least eleven.
        enumSlider.maxValue = 10;
        enumSlider.OnValueChangedAsObservable()
            .Subscribe(v => enumRP.SetValueAndForceNotify(((UnitType[])Enum.GetValues(typeof(UnitType)))[Mathf.RoundToInt(v)]));
        enumRP.Subscribe(value => enumSlider.value = (int)value);

        generatedFloatSlider.SetLabel("F");
        var floatSlider = generatedFloatSlider.slider;
        // Starts at enumRP's integer value, which is 0 before the forced update below.
        floatSlider.value = (int)enumRP.Value;
        floatSlider.minValue = 0;
        floatSlider.maxValue = 10;
        floatSlider.OnValueChangedAsObservable()
            .Subscribe(v => frp.SetValueAndForceNotify(v));

        // Pushes RedItako through enumRP, whose subscription moves the enum slider to that value's
        // integer position.
        enumRP.SetValueAndForceNotify(UnitType.RedItako);
    }
}
