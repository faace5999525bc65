/*
 * Starts the title screen. It plays the title music after half a second, builds the title view,
 * and creates a camera with a field of view of 20 that rotates. It then initializes the
 * substructure held by the view.
 */
using System;
using System.Linq;
using UniRx;
using UniRx.Triggers;
using UnityEngine;

public class TitleController : MonoBehaviour
{
    public void Initialize()
    {
        Observable.Timer(TimeSpan.FromSeconds(0.5))
            .Take(1)
            .Subscribe(_ => SingletonMonoBehaviour<SoundManager>.Instance.Play(BGM.Title, 0.5f));

        #region タイトル

        var titleView = new TitleViewUseCase().Initialize();

        #endregion

        #region サブストラクチャー(味方と敵)

        var cameraVO = new CameraVO();
        new InstantiateCameraAndOnCameraVOChangedUpdateViewObserver().Observe(cameraVO);

        cameraVO.fov.Value = 20f;
        new RotateCameraUseCase().Initialize(cameraVO);

        new SubstructureInitializeUseCase().Initialize(titleView.subStructure);
        #endregion
    }
}
