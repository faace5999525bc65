/*
 * Both click handlers read selectingMode and cursorVO.isEraser at click time, so in Terrain mode
 * exactly one of them acts per click. Placing adds to terrainVOs, which
 * OnTerrainVOAddedInstantiateAndAddTerrainViewObserver turns into a new view. Erasing removes
 * entries directly from the terrains dictionary.
 */
using System.Linq;
using UniRx;
using UniRx.Triggers;
using UnityEngine;

namespace Brarevio.LevelEdit
{
	/// <summary>
	/// Wires Terrain-mode clicks on each terrain view, placing a terrain in brush mode and removing
	/// this view in eraser mode.
	/// </summary>
	internal class OnTerrainViewAddedSetPlaceTerrainTriggersObserver
	{
		internal static void Observe(ReactiveCollection<EditableTerrainVO> terrainVOs,
			ReactiveDictionary<EditableTerrainVO, EditableTerrainView> terrains,
			ReactiveProperty<LevelEditMode> selectingMode,
			LevelEditCursorVO cursorVO
		)
		{
			GameObject observer = new GameObject("Observer");
			terrains
				.ObserveAdd()
				.Subscribe(kvp =>
				{
					EditableTerrainView view = kvp.Value;

					#region(TerrainTrigger)

					view.hitbox
						.OnMouseDownAsObservable()
						.Where(_ => selectingMode.Value == LevelEditMode.Terrain && !cursorVO.isEraser.Value)
						.Subscribe(_ =>
						{
							var pos = MyUtility.GetOveredPosition(view.hitbox);
							// Positions are compared exactly, so clicking a spot that already
							// holds a terrain does nothing and no duplicate is created.
							if(terrainVOs.Any(existing => existing.position == pos))
								return;

							var newTerrainVO = new EditableTerrainVO(pos, cursorVO.terrainType.Value);
							terrainVOs.Add(newTerrainVO);
						})
						.AddTo(view);

					view.hitbox
						.OnMouseDownAsObservable()
						.Where(_ => selectingMode.Value == LevelEditMode.Terrain && cursorVO.isEraser.Value)
						.Where(_ => 1 < terrains.Count)
						.Subscribe(_ =>
						{
							// ToList copies the entries before removing, because removing while
							// enumerating the live dictionary is not allowed. Every entry whose
							// view is this one gets removed.
							terrains
							.ToList().Where(kvp2 => kvp2.Value == view).ToList()
							.ForEach(kvp2 =>
							{
								terrains.Remove(kvp2.Key);
							});
						})
						.AddTo(view);

					#endregion
				})
				.AddTo(observer);
		}
	}
}
