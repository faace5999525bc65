/*
 * Creates a terrain view whenever a terrain value object is added. The prefab is looked up by the
 * VO's type in the shared terrains ScriptableObject, then instantiated and stored in the
 * VO-to-view dictionary, whose add events the sound, checkpoint and placement observers react to.
 * The subscription lives as long as CurrentSceneObserver.Observer.
 */
using UniRx;
using UnityEngine;

namespace Brarevio.LevelEdit
{
	internal class OnTerrainVOAddedInstantiateAndAddTerrainViewObserver
	{
		internal static void Observe(ReactiveCollection<EditableTerrainVO> terrainVOs, ReactiveDictionary<EditableTerrainVO, EditableTerrainView> terrains)
		{
			terrainVOs
				.ObserveAdd()
				.Subscribe(vo =>
				{
					var prefab = SingletonMonoBehaviour<ScriptableObjectHolder>.Instance.terrainsSO.infos[vo.Value.type].prefab;
					EditableTerrainView o = GameObject.Instantiate<EditableTerrainView>(prefab);
					terrains.Add(vo.Value, o);
				})
				.AddTo(Brarevio.Framework.CurrentSceneObserver.Observer);
		}
	}
}
