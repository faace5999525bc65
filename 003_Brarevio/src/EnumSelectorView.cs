/*
 * Binds previous and next buttons and a label to an EnumSelector; each click steps its index by
 * one, and the label shows the name of the current value.
 */
using System;
using System.Collections.Generic;
using DalriVia;
using MelroBex;
using TMPro;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.UI;

public class EnumSelectorView : MonoBehaviour {

	[SerializeField] private Button previousButton;
	public TextMeshProUGUI text;
	[SerializeField] private Button nextButton;

	public void ObserveSelector<T>(EnumSelector<T> selector,Dictionary<T,string> names) where T : Enum
	{
		previousButton.OnPointerClickAsObservable()
			.Subscribe(_ =>
			{
				selector.AddIndex(-1);
			})
			.AddTo(this);
		
		nextButton.OnPointerClickAsObservable()
			.Subscribe(_ =>
			{
				selector.AddIndex(1);
			})
			.AddTo(this);

		
		// Polls Index every frame and also fires once on subscribe, so the label is set at once;
		// names must hold every value or the lookup throws.
		selector.ObserveEveryValueChanged(s => s.Index)
			.Subscribe(i =>
			{
				text.GetComponent<TextViewModel>().SetTextAndTranslationKey(names[selector.GetValue()]);
			})
			.AddTo(this);
	}
}
