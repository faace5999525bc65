/*
 * Adds three level-editor buttons that shift every terrain piece and checkpoint of the level by
 * one unit: right as seen by the camera, down, or up. The rightward shift picks a world axis from
 * the camera's yaw, snapped to the nearest quarter turn. All click subscriptions are tied to a new
 * GameObject named Observer, so destroying it disables the buttons' effect.
 */
using System.Linq;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.UI;

public static class TmpLEStructureMoveRightObserver
{
    public static void Observe(GeneratableUICanvas generatableUICanvas, LevelDataVO levelDataVO, CameraVO cameraVO, EnemyIconsVO enemyIconsVO)
    {
        var go = new GameObject("Observer");

        #region 右へ
        {
            var button = (GeneratableButton)generatableUICanvas.Generate(ObservableUIType.Button);
            button.button.OnPointerClickAsObservable()
                .Subscribe(_ =>
                {
                    levelDataVO.TerrainVOs.GetReactiveCollection().ToList().ForEach(vo =>
                    {
                        // Yaw is read at click time, so the shift follows the camera's current
                        // rotation, and every element moves along the same axis during one click.
                        var direction = GetCameraRightDirection(cameraVO.yAngle.Value);
                        vo.position += direction;
                    });
                    levelDataVO.CheckpointVOs.GetReactiveCollection().ToList().ForEach(c =>
                    {
                        var direction = GetCameraRightDirection(cameraVO.yAngle.Value);
                        c.position += direction;
                    });
                }).AddTo(go);
            button.SetLabel("Move Right");
        }
        #endregion

        #region 下へ
        {
            var button = (GeneratableButton)generatableUICanvas.Generate(ObservableUIType.Button);
            button.button.OnPointerClickAsObservable()
                .Subscribe(_ =>
                {
                    levelDataVO.TerrainVOs.GetReactiveCollection().ToList().ForEach(vo =>
                    {
                        // Down and up use world Y and ignore the camera.
                        vo.position += Vector3.down;
                    });
                    levelDataVO.CheckpointVOs.GetReactiveCollection().ToList().ForEach(c =>
                    {
                        c.position += Vector3.down;
                    });
                }).AddTo(go);
            button.SetLabel("Move Down");
        }
        #endregion

        #region 上へ
        {
            var button = (GeneratableButton)generatableUICanvas.Generate(ObservableUIType.Button);
            button.button.OnPointerClickAsObservable()
                .Subscribe(_ =>
                {
                    levelDataVO.TerrainVOs.GetReactiveCollection().ToList().ForEach(vo =>
                    {
                        vo.position += Vector3.up;
                    });
                    levelDataVO.CheckpointVOs.GetReactiveCollection().ToList().ForEach(c =>
                    {
                        c.position += Vector3.up;
                    });
                }).AddTo(go);
            button.SetLabel("Move Up");
        }
        #endregion
    }

    /// <summary>
    /// Maps a yaw in degrees to the world axis that points right on screen, using 90-degree sectors
    /// centred on 0, 90, 180 and 270. For example, 100 gives back and 300 gives forward.
    /// </summary>
    private static Vector3 GetCameraRightDirection(float yAngle)
    {
        var cameraRightDirection = Vector3.zero;
        // Wraps the angle into 0-360, so negative angles map to their 360-wrapped value; for
        // example -90 gives forward, as 270 does.
        yAngle = (yAngle % 360f + 360f) % 360f;
        // Both ends of the circle, below 45 and from 315 up, give right. Exactly 45 falls into the
        // back sector.
        if (yAngle < 45f) // 0-45
        {
            cameraRightDirection = Vector3.right;
        }
        else if (yAngle < 135f) // 45-135
        {
            cameraRightDirection = Vector3.back;
        }
        else if (yAngle < 225f) // 135-225
        {
            cameraRightDirection = Vector3.left;
        }
        else if (yAngle < 315f) // 225-315
        {
            cameraRightDirection = Vector3.forward;
        }
        else // 315-360
        {
            cameraRightDirection = Vector3.right;
        }

        return cameraRightDirection;
    }

}
