using System;
using DG.Tweening;
using UniRx;
using UnityEngine;

namespace Brarevio.LevelEdit
{
	/// <summary>
	/// Each terrain view follows its VO's position, and the visible model slides to the new spot
	/// while the root moves at once.
	/// </summary>
	internal class OnTerrainViewAddedObservePositionObserver
	{
		internal static void Observe(ReactiveDictionary<EditableTerrainVO, EditableTerrainView> terrains)
		{
			GameObject observer = new GameObject("Observer");
			terrains
				.ObserveAdd()
				.Subscribe(kvp =>
				{
					var vo = kvp.Key;
					var view = kvp.Value;
					view.transform.position = vo.position;
					vo
						.ObserveEveryValueChanged(key => key.position)
						.Subscribe(p =>
					{
						var prevRootPosition = view.transform.position;
						view.transform.position = p;
						view.modelParent.transform.position = prevRootPosition;
						// The root jumps first so the hitbox is already at the new spot, then the
						// model is put back where it was and tweened over 0.5 seconds. A move still
						// running is killed first, so its completion cannot put the model back on
						// its older spot.
						view.modelParent.transform.DOKill();
						var tweener = view.modelParent.transform.DOMove(p, 0.5f);
						// Puts the model exactly on p at the end, whatever the tween left.
						tweener.OnComplete(() => { view.modelParent.transform.position = p; });
					})
						.AddTo(kvp.Value);
				})
				.AddTo(observer);
		}
	}
}
