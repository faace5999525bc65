/*
 * Wraps a slider from the shared prefab holder and a caption of the form "label: value" shown in
 * the first Text beneath this object. Initialize must run first, since every other member reads
 * the slider or that Text. The Observe methods rewrite the caption on each value change, and their
 * subscriptions end with this GameObject.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using UniRx;

public class GeneratableSlider : MonoBehaviour, IGeneratableUI
{
    public Slider slider;
    protected string label = "";
    protected Text text;

    public void Initialize()
    {
        slider = SingletonMonoBehaviour<PrefabHolder>.Instance.Instantiate<Slider>(MyPrefabType.GeneratableSlider);
        slider.wholeNumbers = true;
        slider.transform.SetParent(this.transform);
        slider.transform.localPosition = Vector3.zero;
        text = this.GetComponentInChildren<Text>();
        text.gameObject.transform.SetParent(this.transform);
    }

    public void SetLabel(string label)
    {
        this.label = label;
        UpdateView(slider.value.ToString());
    }

    private void UpdateView(string str)
    {
        text.text = label + ": " + str;
    }

    public void ObserveFloat()
    {
        slider.OnValueChangedAsObservable()
            .Subscribe(v =>
            {
                // Rounds to two decimals, e.g. 0.456 becomes 0.46; whole-number values pass
                // through unchanged.
                slider.value = Mathf.Round(v * 100f) / 100f;
                text.text = label + ": " + slider.value.ToString();
            })
            .AddTo(this.gameObject);
    }
    public void ObserveEnum<T>()
    {
        slider.OnValueChangedAsObservable()
            .Subscribe(a =>
            {
                // The rounded value indexes T's declared values, e.g. 2 shows the third one.
                text.text = label + ": " + ((T[])Enum.GetValues(typeof(T)))[Mathf.RoundToInt(a)].ToString();
            })
            .AddTo(this.gameObject);
    }
}
