/*
 * Builds the voxel editor once its view prefab has loaded asynchronously. A single VERepository
 * holds the shared reactive state objects, and each use case receives the ones it reads or writes
 * and attaches its subscriptions to the view. Initialize only starts the load, and all wiring
 * happens in the completion callback, so nothing is connected until the asset arrives.
 */
using UnityEngine;
using DG.Tweening;
using UniRx.Triggers;
using UnityEngine.ProBuilder;
using UniRx;
using UnityEngine.AddressableAssets;

public class VEController : MonoBehaviour
{
    /// <summary>
    /// Created along with the controller, so part entries exist before Initialize runs; every use
    /// case shares these same instances.
    /// </summary>
    private VERepository repository = new VERepository();

    public void Initialize(VoxelEditTransferer voxelEditTransferer)
    {
        // The asset is requested by its address string, and op.Result inside the callback is the
        // loaded prefab.
        Addressables.LoadAssetAsync<GameObject>("VEView").Completed += (op) =>
        {
            SingletonMonoBehaviour<SoundManager>.Instance.Play(BGM.Ending);

            GameObject veObj = Instantiate(op.Result);
            VEView view = veObj.GetComponent<VEView>();

            new VEMenuUseCase().Initialize(view, repository.StateVO, repository.PartVOs);
            new VESettingsViewUseCase().Initialize(view);
            new InstantiateCameraAndOnCameraVOChangedUpdateViewObserver().Observe(repository.CameraVO);

            // This call loads saved part data, so voxel cubes appear here before the menu state is
            // first pushed below.
            new VEPartVOUseCase().Initialize(repository.PartVOs, repository.PaletteVOs, repository.UnitVO, repository.StateVO, voxelEditTransferer);
            new VESelectPartUseCase().Initialize(view, repository.StateVO, repository.PartVOs);
            new VESelectEditTypeUseCase().Initialize(view, repository.StateVO, repository.PartVOs);
            new VESelectBrushUseCase().Initialize(view, repository.StateVO);

            new VESaveUseCase().Initialize(view, repository.PartVOs, repository.UnitVO);
            new VELoadUseCase().Initialize(view, repository.PartVOs, repository.UnitVO);

            new VEAnimationUseCase().Initialize(view, repository.UnitVO);
            new VEUnitUseCase().Initialize(view, repository.UnitVO, repository.StateVO);
            new VEColorPalettesUseCase().Initialize(view, repository.UnitVO, repository.PaletteVOs);
            new VELightRotateUseCase().Initialize(view, repository.LightVO);

            // Runs last, after every subscriber is attached. Forcing the notify shows the Main
            // panel and hides all voxels, even if the value already equals Main.
            repository.StateVO.selectedMenuType.SetValueAndForceNotify(VEViewMenuType.Main);
        };
    }
}
