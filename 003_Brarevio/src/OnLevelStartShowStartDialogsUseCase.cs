/*
 * Shows the level start dialog on the next frame and rebuilds the enemy icon row. Old icons are
 * destroyed, and one copy of the template image is made per enemy type, using that type's sprite.
 * A frame later each copy gets a showable model and jump tween, with a show delay that grows with
 * its position. The template itself is deactivated.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using DalriVia.View;
using MelroBex.InGame;

internal class OnLevelStartShowStartDialogsUseCase
{
	internal static void Execute(
		LevelStartView view,
		List<EnemyType> enemyTypes
	)
	{
		Observable
			.NextFrame()
			.Subscribe(_ => { view.levelStartDialog.IsShown.Value = true; });

		foreach (Transform o in view.enemyIconsParent)
		{
			Object.Destroy(o.gameObject);
		}

		Enumerable
			.Range(0, enemyTypes.Count)
			.ToList()
			.ForEach(i =>
			{
				EnemyType enemyType = enemyTypes[i];
				Image image = Object.Instantiate(view.originalEnemyIconDialog);
				image.sprite = SingletonMonoBehaviour<ScriptableObjectHolder>.Instance.enemyIconsSO.enemyIcons[enemyType];
				Color color = Color.white;
				// Alpha 0 keeps each new icon invisible until the next frame sets it back to white
				// and attaches its tween.
				color.a = 0;
				image.color = color;
				image.transform.SetParent(view.enemyIconsParent);
				image.gameObject.SetActive(true);

				Observable
					.NextFrame()
					.Subscribe(_ =>
					{
						image.color = Color.white;
						var dialog = image.gameObject.AddComponent<DeprecatedShowableViewModel>();
						var observable = image.gameObject
							.AddComponent<OnDialogShowAndHideTweenJumpBehaviour>();
						observable.model = dialog;
						observable.showDistance = Vector3.up * 100;
						observable.showDuration = 0.5f;
						// Staggers the icons: index 0 appears after 3 seconds, index 2 after 3.5
						// seconds.
						observable.showDelay = 3f + 0.25f * i;
						observable.ignoreTimeScale = true;
						dialog.IsShown.Value = true;
					});
			});

		view.originalEnemyIconDialog.gameObject.SetActive(false);
	}
}
