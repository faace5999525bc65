/*
 * On a left-button click, picks one tip key at random by ordering the keys on fresh GUIDs and
 * taking the first. It stores that key as the current tip number and activates the tips view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using UniRx.Triggers;

internal class OnRandomTipsButtonClickedSetRandomTipsNumberObserver
{
	internal static void Observe(
		Graphic detailRandomTipsButton,
		IntReactiveProperty currentTipsNumber,
		GameObject tipsView
	)
	{
		detailRandomTipsButton
			.OnPointerClickAsObservable()
			.Where(_ => Input.GetMouseButtonUp(0))
			.Subscribe(_ =>
			{
				List<int> listOfTipsKeys = SingletonMonoBehaviour<ScriptableObjectHolder>.Instance.tipsListSO.tips.Keys.ToList();
				// With an empty tips table, First throws and the view is not activated.
				currentTipsNumber.Value = listOfTipsKeys.OrderBy(_2 => Guid.NewGuid()).First();
				tipsView.SetActive(true);
			})
			.AddTo(detailRandomTipsButton);
	}
}
