/*
 * Builds a selector over every Language enum value, starts it at the saved language setting, and
 * binds it to the view with one display label per language. When the selected index changes, the
 * view's text is hidden for a frame, then shown again as the selection is written into the
 * language property.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UniRx;

internal class OnLanguageChangedObserver
{
	internal static void Observe(
		ReactiveProperty<Language> language,
		EnumSelectorView selectorView
	)
	{
		List<Language> languages = ((Language[])Enum.GetValues(typeof(Language))).ToList();
		EnumSelector<Language> languageSelector = new EnumSelector<Language>();
		languageSelector.SetValues(languages);
		languageSelector.Set(SingletonMonoBehaviour<OutGameSettingsVO>.Instance.languageReactiveProperty.Value);

		var langs = new Dictionary<Language, string>
		{
			{Language.JP, "にほんご"},
			{Language.EN, "えいご"},
			{Language.SCH, "ちゅうごくご"},
			{Language.KR, "かんこくご"}
		};

		selectorView.ObserveSelector(languageSelector, langs);

		// ObserveEveryValueChanged also emits the starting index, so the saved language is written
		// back into language one frame after setup.
		languageSelector
			.ObserveEveryValueChanged(s => s.Index)
			.Subscribe(_ =>
			{
				selectorView.text.enabled = false;

				Observable
					.NextFrame()
					.Subscribe(_2 =>
					{
						selectorView.text.enabled = true;
						language.Value = languageSelector.GetValue();
					})
					.AddTo(selectorView);
			})
			.AddTo(selectorView);
	}
}
