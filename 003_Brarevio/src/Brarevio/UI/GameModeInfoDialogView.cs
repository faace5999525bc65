/*
 * Fills a game mode info dialog with the mode's localized name and description, read from the
 * ScriptableObjectHolder singleton's game mode info list.
 */
using DalriVia;
using MelroBex;
using TMPro;
using UnityEngine;

namespace Brarevio.UI
{
	public class GameModeInfoDialogView:MonoBehaviour
	{
		public TextMeshProUGUI name;
		public TextMeshProUGUI description;

		public void SetGameMode(GameMode gameMode)
		{
			var gameModeInfo = SingletonMonoBehaviour<ScriptableObjectHolder>.Instance.gameModeInfoListSO.gameModeInfos[gameMode];
			// Both texts need a TextViewModel on the same GameObject.
			LocalizeTextUseCase.SetTextAndTranslationKey(name.GetComponent<TextViewModel>(),gameModeInfo.name);
			LocalizeTextUseCase.SetTextAndTranslationKey(description.GetComponent<TextViewModel>(),gameModeInfo.description);
		}

	}
}
