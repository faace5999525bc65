/*
 * Plays the Enter sound effect each time a terrain view is added to the dictionary. The
 * subscription is tied to a new GameObject named "Observer" created on each call.
 */
using UniRx;
using UnityEngine;

namespace Brarevio.LevelEdit
{
	internal class OnTerrainViewAddedPlaySoundObserver
	{
		internal static void Observe(ReactiveDictionary<EditableTerrainVO, EditableTerrainView> terrains)
		{
			GameObject observer = new GameObject("Observer");
			terrains
				.ObserveAdd()
				.Subscribe(kvp =>
				{
					SingletonMonoBehaviour<SoundManager>.Instance.Play(SE.Enter);
				})
				.AddTo(observer);
		}
	}
}
