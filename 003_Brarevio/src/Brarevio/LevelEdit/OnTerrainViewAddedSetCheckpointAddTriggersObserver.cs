/*
 * Lets the user lay a route in Route mode by clicking terrain. Each added terrain view gets mouse
 * triggers on its hitbox: clicking appends a checkpoint, and hovering plays a sound and moves a
 * shared cursor marker. Every trigger checks selectingMode when the event fires, so changing mode
 * needs no resubscription. Inner subscriptions are disposed with their view, and the outer one
 * with a GameObject made per call.
 */
using System.Linq;
using DG.Tweening;
using UniRx;
using UniRx.Triggers;
using UnityEngine;

namespace Brarevio.LevelEdit
{
	internal class OnTerrainViewAddedSetCheckpointAddTriggersObserver
	{
		internal static void Observe(ReactiveCollection<CheckpointVO> checkpointVOs,
			ReactiveDictionary<CheckpointVO, GameObject> checkpointViews,
			ReactiveDictionary<EditableTerrainVO, EditableTerrainView> terrainViews,
			ReactiveProperty<LevelEditMode> selectingMode
		)
		{
			GameObject observer = new GameObject("Observer");

			// A single cursor model is shared by every terrain view. It is created hidden and
			// shown only while the pointer is over a hitbox in Route mode.
			GameObject cursor = SingletonMonoBehaviour<PrefabHolder>.Instance.Instantiate(LevelObjectType.ZundaMochi, Vector3.zero, Quaternion.identity);
			cursor.gameObject.SetActive(false);

			terrainViews
				.ObserveAdd()
				.Subscribe(kvp =>
				{
					EditableTerrainView view = kvp.Value;

					#region(CheckpointTrigger)

					view.hitbox
						.OnMouseDownAsObservable()
						.Where(_ => selectingMode.Value == LevelEditMode.Route)
						.Subscribe(_ =>
						{
							var pos = MyUtility.GetOveredPosition(view.hitbox);

							// While checkpointViews is empty, any position is accepted, so the
							// first checkpoint can go anywhere.
							if(0 < terrainViews.Count && 0 < checkpointViews.Count)
							{
								Vector3 lastPos = checkpointViews.Keys.Last().position;
								bool isSamePosition = lastPos == pos;
								// A step counts as diagonal when x and z each differ by more than
								// 0.2. For example, (0,0,0) to (1,0,1) is rejected with the Cancel
								// sound, while (0,0,0) to (1,0,0) is kept.
								bool isDiagonal = 0.2f < Mathf.Abs(lastPos.x - pos.x) && 0.2f < Mathf.Abs(lastPos.z - pos.z);
								if(isSamePosition || isDiagonal)
								{
									SingletonMonoBehaviour<SoundManager>.Instance.Play(SE.Cancel);
									return;
								}
							}
							var checkpoint = new CheckpointVO(pos, false);
							// Only the VO collection is written here; this method does not add to
							// checkpointViews.
							checkpointVOs.Add(checkpoint);

							SingletonMonoBehaviour<SoundManager>.Instance.Play(SE.AppInterfaceClick1);
						})
						.AddTo(view);

					view.hitbox
						.OnMouseEnterAsObservable()
						.Where(_ => selectingMode.Value == LevelEditMode.Route)
						.Subscribe(_ =>
						{
							SingletonMonoBehaviour<SoundManager>.Instance.Play(SE.CoolAppSound3);
						})
						.AddTo(view);

					view.hitbox
						.OnMouseOverAsObservable()
						.Where(_ => selectingMode.Value == LevelEditMode.Route)
						.Subscribe(_ =>
						{
							cursor.gameObject.SetActive(true);
							var pos = MyUtility.GetOveredPosition(view.hitbox);
							// OnMouseOver fires every frame, so the running tween is killed before
							// a new one starts; otherwise moves would stack. The marker glides to
							// the hovered cell in 0.15 seconds.
							cursor.transform.DOKill();
							cursor.transform.DOMove(pos, 0.15f);
						})
						.AddTo(view);

					view.hitbox
						.OnMouseExitAsObservable()
						.Where(_ => selectingMode.Value == LevelEditMode.Route)
						.Subscribe(_ =>
						{
							// Hiding on exit, together with showing on hover, keeps the marker
							// visible only over terrain.
							cursor.gameObject.SetActive(false);
						})
						.AddTo(view);

					#endregion
				})
				.AddTo(observer);
		}
	}
}
