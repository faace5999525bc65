/*
 * Rebuilds a level preview each time non-null level data is set. The previous model root is
 * destroyed and a new root is made. Terrain pieces are sorted by y, then z, then x, and spawned
 * 0.1 seconds apart, each popping in by bobbing up 1.5 units and back while scaling up from zero.
 */
using System;
using System.Linq;
using DG.Tweening;
using UnityEngine;
using UniRx;
using Object = UnityEngine.Object;

internal class OnLoadLevelDataChangedShowLevelModelObserver
{
	internal static void Observe(
		ReactiveProperty<LevelData> toLoadLevelData,
		LevelSelectLevelModelsVO modelsVO
	)
	{
		GameObject gameObject = new GameObject("Observer");

		toLoadLevelData
			.Where(d => d != null)
			.Subscribe(d =>
			{
				Object.Destroy(modelsVO.currentLevelModel);
				GameObject parent = new GameObject("CurrentLevelModel");
				modelsVO.currentLevelModel = parent;
				var vo = new LevelDataVO();
				vo.Initialize(d, 0);

				int count = 0;
				vo.TerrainVOs
				  .GetReactiveCollection()
				  .OrderBy(t => t.position.y).ThenBy(t => t.position.z).ThenBy(t => t.position.x)
				  .ToList()
				  .ForEach(t =>
				  {
					  const float interval = 0.1f;
					  // count1 copies the running count so each timer keeps its own delay; the
					  // third piece waits 0.2 seconds.
					  int count1 = count;
					  count++;
					  Observable
						  .Timer(TimeSpan.FromSeconds(interval * count1))
						  .Subscribe(_ =>
						  {
							  // A destroyed Unity object compares equal to null, so timers left
							  // from a replaced load stop spawning pieces.
							  if (parent == null)
							  {
								  return;
							  }

							  TerrainInfo info = SingletonMonoBehaviour<ScriptableObjectHolder>.Instance.terrainsSO.infos[t.type];
							  var instance = Object.Instantiate(info.prefab).transform;
							  instance.position = t.position;
							  instance.SetParent(modelsVO.currentLevelModel.transform);

							  Vector3 pos = instance.position;
							  Vector3 scale = instance.localScale;
							  instance.localScale = Vector3.zero;
							  instance.DOKill(true);
							  // Two yoyo loops go up and back down in 0.6 seconds in all, matching
							  // the scale tween; both OnComplete callbacks restore the exact
							  // position and scale.
							  instance.DOMoveY(pos.y + 1.5f, 0.3f)
							          .SetLoops(2, LoopType.Yoyo)
							          .SetEase(Ease.OutQuad)
							          .OnComplete(() => { instance.position = pos; });
							  instance
							          .DOScale(scale, 0.6f)
							          .SetEase(Ease.OutBack)
							          .OnComplete(() => { instance.localScale = scale; });
						  });
				  });
			})
			.AddTo(gameObject);
	}
}
