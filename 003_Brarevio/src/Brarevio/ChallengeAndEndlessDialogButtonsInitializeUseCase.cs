/*
 * Rebuilds a level-select grid. It clears the old buttons and creates one button per level,
 * labelled from 1. Each unlocked level, plus the next one, writes its index into the shared
 * selectingLevel property when clicked. Every level beyond that is blacked out and plays a cancel
 * sound when clicked. In challenge mode each cleared level shows its rank in the rank colour
 * instead of its number, and shows the number again while hovered.
 */
using System.Linq;
using TMPro;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Brarevio
{
	namespace UI
	{
		internal class ChallengeAndEndlessDialogButtonsInitializeUseCase
		{
			internal static void Execute(GridLayoutGroup buttonsParent, IntReactiveProperty selectingLevel, int maxLevel, int unlockLevel, bool isChallengeMode)
			{
				foreach (Transform child in buttonsParent.transform)
				{
					// Unity defers Destroy to the end of the frame, so the old children are still
					// present while the new buttons are added.
					Object.Destroy(child.gameObject);
				}
				// The bound is inclusive: maxLevel 4 yields five buttons labelled 1 to 5.
				for (int i = 0; i <= maxLevel; i++)
				{
					// A C# for-loop variable is shared across iterations, so each lambda below
					// captures this per-iteration copy instead of the final value of i.
					int level = i;
					var image = Object.Instantiate(SingletonMonoBehaviour<ScriptableObjectHolder>.Instance.levelSelectSO.LevelButton);
					image.transform.SetParent(buttonsParent.transform);
					// SetParent keeps the world transform by default, so the local scale is reset
					// to match the grid.
					image.transform.localScale = Vector3.one;

					var text = image.GetComponentInChildren<TextMeshProUGUI>();
					text.text = (level + 1).ToString();

					var viewModel = image.GetComponent<global::DalriVia.View.DeprecatedGraphicViewModel>();

					// With unlockLevel 2, levels 0 to 3 (labels 1 to 4) are clickable; level 3 is
					// the next one to play.
					if (level <= unlockLevel + 1)
					{
						viewModel.GetFlagOrInitialize(global::DalriVia.View.GraphicViewState.MouseClicked)
							.Where(b => b)
							.Subscribe(_ =>
							{
								// Forcing the notification lets a click on the already selected
								// level still reach subscribers.
								selectingLevel.SetValueAndForceNotify(level);
							})
							.AddTo(image);
						// A rank is shown only up to unlockLevel, so the next playable level keeps
						// its plain number.
						if (isChallengeMode && level <= unlockLevel)
						{
							LevelRank rank = SingletonMonoBehaviour<RepositoryHolder>.Instance.CommonRepository.MySteamUserStat.GetChallengeRank(i);
							text.text = rank.ToString();
							text.color = SingletonMonoBehaviour<MyUtility>.Instance.GetRankColor(rank);
							viewModel.GetFlagOrInitialize(global::DalriVia.View.GraphicViewState.MouseOvered)
								.Subscribe(b =>
								{
									if (b)
									{
										text.text = (level + 1).ToString();
										text.color = Color.white;
									}
									else
									{
										text.text = rank.ToString();
										text.color = SingletonMonoBehaviour<MyUtility>.Instance.GetRankColor(rank);
									}
								})
								.AddTo(image);
						}
					}
					else
					{
						// Only images with alpha above zero are blackened, so fully transparent
						// ones stay invisible.
						image
						.GetComponentsInChildren<Image>()
						.Where(graphic => graphic.color.a > 0)
						.ToList()
						.ForEach(graphic =>
						{
							graphic.color = Color.black;
						});


						viewModel
						.GetFlagOrInitialize(global::DalriVia.View.GraphicViewState.MouseClicked)
						.Where(b => b)
						.Subscribe(_ =>
						{
							SingletonMonoBehaviour<SoundManager>.Instance.Play(SE.Cancel);
						})
						.AddTo(image);
					}
				}
			}
		}
	}
}
