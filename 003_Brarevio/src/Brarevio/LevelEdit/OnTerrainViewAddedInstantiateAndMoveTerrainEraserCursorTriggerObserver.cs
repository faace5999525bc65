/*
 * Drives the eraser cursor in the same way as the placement cursor. A hidden cursor object follows
 * the mouse over the hitbox of each added terrain view, and it carries a collider-less instance of
 * the same prefab type used for checkpoints. Hovering and entering act only in terrain mode with
 * the eraser on. Turning the eraser off hides the cursor.
 */
using DG.Tweening;
using UnityEngine;
using UniRx;
using UniRx.Triggers;
using System.Linq;

namespace Brarevio.LevelEdit
{
    internal class OnTerrainViewAddedInstantiateAndMoveTerrainEraserCursorTriggerObserver
    {
        internal static void Observe(ReactiveDictionary<EditableTerrainVO, EditableTerrainView> terrainViews,
            ReactiveProperty<LevelEditMode> selectingMode, LevelEditCursorVO cursorVO)
        {
            var observer = new GameObject("Observer");

            var cursor = new GameObject("TerrainEraserCursor");
            cursor.gameObject.SetActive(false);

            terrainViews
                .ObserveAdd()
                .Subscribe(kvp =>
                {
                    var terrainView = kvp.Value;

                    terrainView.hitbox
                       .OnMouseOverAsObservable()
                       .Where(_ => selectingMode.Value == LevelEditMode.Terrain && cursorVO.isEraser.Value)
                       .Subscribe(_ =>
                       {
                           cursor.gameObject.SetActive(true);

                           var position = MyUtility.GetOveredPosition(terrainView.hitbox);

                           // Hover fires every frame, so any running tween is killed before each
                           // new 0.15-second move to the hovered point.
                           cursor.transform.DOKill();
                           cursor.transform.DOMove(position, 0.15f);
                       })
                       .AddTo(terrainView);

                    terrainView.hitbox
                        .OnMouseEnterAsObservable()
                        .Where(_ => selectingMode.Value == LevelEditMode.Terrain && cursorVO.isEraser.Value)
                        .Subscribe(_ => SingletonMonoBehaviour<SoundManager>.Instance.Play(SE.CoolAppSound3, 0f))
                        .AddTo(terrainView);

                    // Unlike hover and enter, exit checks only the mode. Leaving a hitbox in
                    // terrain mode therefore hides this cursor whether the eraser is on or off.
                    terrainView.hitbox
                        .OnMouseExitAsObservable()
                        .Where(_ => selectingMode.Value == LevelEditMode.Terrain)
                        .Subscribe(_ => cursor.gameObject.SetActive(false))
                        .AddTo(terrainView);
                })
                .AddTo(observer);

            // 地形のカーソルの子オブジェクトを更新
            var child = SingletonMonoBehaviour<PrefabHolder>.Instance.Instantiate(LevelObjectType.ZundaMochiStable,Vector3.zero,Quaternion.identity);

            // The preview is built once, not per terrain type. Its colliders are stripped so it
            // cannot take mouse events from the hitboxes below.
            child.GetComponentsInChildren<Collider>().ToList().ForEach(c => Object.Destroy(c));
            child.transform.SetParent(cursor.transform);
            child.transform.localPosition = Vector3.zero;

            // 地形消しゴムモードがオフの時は、カーソルを非表示
            cursorVO.isEraser.Where(b => !b).Subscribe(_ => cursor.gameObject.SetActive(false)).AddTo(observer);
        }
    }
}
