/*
 * Wires one move button so that a left-button click shifts every editable terrain and every
 * checkpoint by one unit, then asks the enemy icons to respawn and puts the goal view above the
 * last checkpoint. The direction is up by default, down with isVerticalDown, or, with isHorizontal
 * and a CameraVO, one of four horizontal axes chosen from the camera yaw at click time. The
 * subscription lives as long as the button.
 */
using DalriVia.View;
using System.Linq;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using UniRx.Triggers;

namespace Brarevio.LevelEdit
{
    internal class OnButtonClickedMoveObjectObserver
    {
        internal static void Observe(DeprecatedGraphicViewModel button,
                                     ReactiveDictionary<EditableTerrainVO, EditableTerrainView> terrainsViews,
                                     ReactiveDictionary<CheckpointVO, GameObject> checkpoints,
                                     EnemyIconsVO enemyIconsVO,
                                     bool isVerticalDown = false, bool isHorizontal = false, CameraVO cameraVO = null)
        {
            //ゴールメッシュ
            GoalView goalView = GameObject.FindObjectOfType<GoalView>();

            // Only a click released with the left mouse button passes the filter.
            button.hitbox.OnPointerClickAsObservable()
                         .Where(_ => Input.GetMouseButtonUp(0))
                         .Subscribe(_ =>
                         {
                            Vector3 movement = (isVerticalDown) ? Vector3.down : Vector3.up;
                            //移動方向を調整
                            if (isHorizontal && cameraVO != null) {
                                // The yaw is read when the button is clicked, so the direction
                                // follows camera turns made after wiring.
                                float cameraYAngle = cameraVO.yAngle.Value;
                                Debug.Log(cameraYAngle);
                                 // Each 90-degree band picks one axis: a yaw of 30 gives right, 90
                                 // back, 200 left, 300 forward, and 340 right again.
                                 if (0 <= cameraYAngle && cameraYAngle < 45)
                                    movement = Vector3.right;
                                else if (45 <= cameraYAngle && cameraYAngle < 135)
                                    movement = Vector3.back;
                                else if (cameraYAngle < 225)
                                    movement = Vector3.left;
                                else if (cameraYAngle < 315)
                                    movement = Vector3.forward;
                                else
                                    movement = Vector3.right;
                            }
                            //まず地形を動かす
                            terrainsViews.ToList()
                                 .ForEach(kvp => kvp.Key.position += movement);
                            //次にチェックポイントを動かす
                            checkpoints.Keys.ToList()
                                          .ForEach(c => c.position += movement);
                            //ウェーブ再スポーン
                            enemyIconsVO.spawnSubject.OnNext(true);
                            //ゴールメッシュも再スポーン
                            if(0 < checkpoints.Count) {
                                // Positions already include this click's move; the goal goes half
                                // a unit above the last entry the dictionary enumerates, and a
                                // goal view missing at wiring time is looked up again here.
                                Vector3 position = checkpoints.Last().Key.position;
                                if(goalView == null) goalView = GameObject.FindObjectOfType<GoalView>();
                                if(goalView != null){
                                    goalView.transform.position = Vector3.up*0.5f + position;
                                    goalView.SpawnModels(5, true);
                                }
                            }

                        })
                        .AddTo(button);
        }
    }
}
