/*
 * Drives the terrain placement cursor. A hidden cursor object follows the mouse over the hitbox of
 * each terrain view added to the map, and it carries a copy of the selected terrain prefab with
 * its colliders stripped. The hover, enter and exit handlers act only in terrain mode with the
 * eraser off. Hovering shows the cursor and tweens it to the hovered spot, entering plays a sound,
 * and leaving hides it. Turning the eraser on hides the cursor.
 */
using System.Linq;
using DG.Tweening;
using UnityEngine;
using UniRx;
using UniRx.Triggers;
namespace Brarevio.LevelEdit
{
    internal class OnTerrainViewAddedInstantiateAndMoveTerrainCursorTriggerObserver
    {
        internal static void Observe(ReactiveDictionary<EditableTerrainVO, EditableTerrainView> terrainViews,
            ReactiveProperty<LevelEditMode> selectingMode, LevelEditCursorVO cursorVO)
        {
            var observer = new GameObject("Observer");

            var cursor = new GameObject("TerrainCursor");
            cursor.gameObject.SetActive(false);

            terrainViews
                .ObserveAdd()
                .Subscribe(kvp =>
                {
                    var terrainView = kvp.Value;

                    terrainView.hitbox
                       .OnMouseOverAsObservable()
                       .Where(_ => selectingMode.Value == LevelEditMode.Terrain && !cursorVO.isEraser.Value)
                       .Subscribe(_ =>
                       {
                           cursor.gameObject.SetActive(true);

                           var position = MyUtility.GetOveredPosition(terrainView.hitbox);

                           // Hover fires every frame, so any running tween is killed before each
                           // new 0.15-second move starts; otherwise several moves would run on the
                           // same transform at once.
                           cursor.transform.DOKill();
                           cursor.transform.DOMove(position, 0.15f);
                       })
                       .AddTo(terrainView);

                    terrainView.hitbox
                        .OnMouseEnterAsObservable()
                        .Where(_ => selectingMode.Value == LevelEditMode.Terrain && !cursorVO.isEraser.Value)
                        .Subscribe(_ => SingletonMonoBehaviour<SoundManager>.Instance.Play(SE.CoolAppSound3, 0f))
                        .AddTo(terrainView);

                    terrainView.hitbox
                        .OnMouseExitAsObservable()
                        .Where(_ => selectingMode.Value == LevelEditMode.Terrain && !cursorVO.isEraser.Value)
                        .Subscribe(_ => cursor.gameObject.SetActive(false))
                        .AddTo(terrainView);
                })
                .AddTo(observer);

            // 地形のカーソルの子オブジェクトを更新
            GameObject child = null;
            // Runs at once for the current type and again on each change. The previous preview is
            // destroyed before the new one is built, so only one preview hangs under the cursor.
            cursorVO.terrainType.Subscribe(t =>
            {
                Object.Destroy(child);

                child = Object.Instantiate(SingletonMonoBehaviour<ScriptableObjectHolder>.Instance.terrainsSO.infos[t].prefab).gameObject;
                // The colliders are stripped so the preview cannot catch mouse events meant for
                // the terrain hitboxes underneath it.
                child.GetComponentsInChildren<Collider>().ToList().ForEach(c => Object.Destroy(c));
                child.transform.SetParent(cursor.transform);
                // Zeroing the local position after parenting centres the preview on the cursor
                // object.
                child.transform.localPosition = Vector3.zero;
            }).AddTo(observer);

            // 地形消しゴムモードがオンの時は、カーソルを非表示
            cursorVO.isEraser.Where(b => b).Subscribe(_ => cursor.gameObject.SetActive(false)).AddTo(observer);
        }
    }
}
