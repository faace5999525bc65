/*
 * Scatters plant decorations over grass terrain unless graphics quality is Low. It first reduces
 * the terrain pieces to distinct cells of a rounded X/Z grid. For each cell it takes the topmost
 * piece. On grass it spawns a plant one time in five. Each spawned plant starts hidden and is
 * revealed after a staggered delay, when a jump tween plays.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DalriVia.View;
using UniRx;
using UniRx.Triggers;
using UnityEngine;

namespace Brarevio
{
	namespace ProductionExperiment
	{
		internal class InstantiatePlantRandomlyUseCase
		{
			internal static void Execute(EditableTerrainVOReactiveStack terrainVOs)
			{
				if (SingletonMonoBehaviour<OutGameSettingsVO>.Instance.graphicsQualityModeReactiveProperty.Value == GraphicsQualityMode.Low) return;

				List<Vector2Int> positions = new List<Vector2Int>();
				terrainVOs
				 .GetReactiveCollection()
				 .ToList()
				 .ForEach(t =>
				 {
					 Vector2Int pos = new Vector2Int(Mathf.RoundToInt(t.position.x), Mathf.RoundToInt(t.position.z));
					 // Distances between integer cells are either 0 or at least 1, so the 0.2 test
					 // only rejects a repeated cell: positions (3.4, 2.6) and (2.8, 3.1) both
					 // round to (3, 3), and only one is kept.
					 if (positions.All(p => 0.2f < Vector2Int.Distance(p, pos)))
					 {
						 positions.Add(pos);
					 }
				 });

				int count = 0;
				positions
				  .ForEach(p =>
				  {
					  // Each cell came from this collection, so First finds at least the piece
					  // that produced it; sorting by descending y picks the top of a stacked
					  // column.
					  var vo = terrainVOs
						  .GetReactiveCollection()
						  .Where(t =>
						  {
							  Vector2Int pos = new Vector2Int(Mathf.RoundToInt(t.position.x), Mathf.RoundToInt(t.position.z));
							  return Vector2Int.Distance(p, pos) < 0.2f;
						  })
						  .OrderByDescending(t => t.position.y)
						  .First();

					  if (vo.type == EditableTerrainType.Grass)
					  {
						  // Four in five grass cells are skipped.
						  if (UnityEngine.Random.Range(0, 5) != 0) return;
						  // The plant is placed half a unit above the chosen tile's position.
						  var plant = UnityEngine.GameObject.Instantiate(SingletonMonoBehaviour<ScriptableObjectHolder>.Instance.terrainsSO.infos[EditableTerrainType.Plant].prefab, vo.position + Vector3.up * 0.5f, Quaternion.identity);
						  // Colliders are removed so the decoration does not take the clicks meant for its grass tile.
						  plant.GetComponentsInChildren<Collider>().ToList().ForEach(c => UnityEngine.Object.Destroy(c));
						  var dialog = plant.gameObject.AddComponent<DalriVia.View.DeprecatedShowableViewModel>();
						  // The jump tween is driven by the showable view model added just before,
						  // so setting IsShown later triggers the jump.
						  var jump = plant.gameObject.AddComponent<DalriVia.View.OnDialogShowAndHideTweenJumpBehaviour>();
						  jump.model = dialog;
						  jump.showDistance = Vector3.up * 0.5f;
						  jump.showDuration = 0.75f;
						  jump.showDelay = 0f;
						  jump.ignoreTimeScale = true;

						  plant.gameObject.SetActive(false);
						  // The count grows only when a plant is actually spawned, so the first
						  // plant appears after 2.25 s, the second after 2.5 s, and so on.
						  var waitTime = 2f + 0.25f * ++count;
						  // Binding the timer to the plant cancels it if the plant is destroyed
						  // before the delay ends.
						  Observable.Timer(TimeSpan.FromSeconds(waitTime)).Subscribe(_ =>
						  {
							  dialog.IsShown.Value = true;
							  plant.gameObject.SetActive(true);
						  }).AddTo(plant);
					  }
				  });
			}
		}
	}
}
