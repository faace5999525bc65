using UniRx;
using UnityEngine.UI;

/// <summary>
/// Binds a zoom slider and a height slider to the camera value in both directions. Zoom is inverted
/// against field of view, and height maps one to one. The subscriptions last as long as each
/// slider's game object.
/// </summary>
public class OnSliderValueChangedUpdateCameraVOObserver
{
    public void Observe(CameraVO cameraVO, CameraView cameraView, Slider cameraZoomSlider, Slider cameraHeightSlider)
    {
        cameraZoomSlider.minValue = cameraVO.GetMinFoV();
        cameraZoomSlider.maxValue = cameraVO.GetMaxFoV();
        // Mirrors fov within its range so that a higher slider means a narrower view. Example:
        // with min 30, max 60 and fov 40, the slider shows 50.
        cameraZoomSlider.value = cameraVO.GetMinFoV() + cameraVO.GetMaxFoV() - cameraVO.fov.Value;

        cameraZoomSlider.OnValueChangedAsObservable().Subscribe(v =>
        {
            cameraVO.fov.Value = cameraVO.GetMinFoV() + cameraVO.GetMaxFoV() - v;
        }).AddTo(cameraZoomSlider.gameObject);
        
        cameraVO.fov.Subscribe(v =>
        {
            cameraZoomSlider.value = cameraVO.GetMinFoV() + cameraVO.GetMaxFoV() - cameraVO.fov.Value;
        }).AddTo(cameraZoomSlider.gameObject);


        cameraHeightSlider.minValue = cameraVO.GetMinHeight();
        cameraHeightSlider.maxValue = cameraVO.GetMaxHeight();
        // The height slider starts from the camera view's actual y position, not from
        // cameraVO.height.
        cameraHeightSlider.value = cameraView.transform.position.y;

        cameraHeightSlider.OnValueChangedAsObservable().Subscribe(v =>
        {
            cameraVO.height.Value = v;
        }).AddTo(cameraHeightSlider.gameObject);
        
        cameraVO.height.Subscribe(v =>
        {
            cameraHeightSlider.value = cameraVO.height.Value;
        }).AddTo(cameraHeightSlider.gameObject);
        
    }
}
