using UniRx;

/// <summary>
/// Turns the camera around the level by rotateSpeed degrees each frame at time scale 1, for as long
/// as its camera lives.
/// </summary>
public class RotateCameraUseCase
{
    public void Initialize(CameraVO cameraVO)
    {
        Observable.EveryUpdate()
            .Subscribe(_ => cameraVO.yAngle.Value += cameraVO.rotateSpeed * UnityEngine.Time.timeScale)
            .AddTo(cameraVO.camera);
    }
}
