using Steamworks;
using UnityEngine;
using UniRx;

public class TemporarySceneInitializerForVoxelEdit : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Parts and palettes are saved under Steam's user data folder, so Steam comes up first.
        new GameObject("SteamManager").AddComponent<SteamManager>();
        MySteamUtil.Initialize();

        // Subscribes before Initialize so a synchronous completion is not missed. Take(1) ends the
        // subscription after the first true.
        MyAddressables.IsInitialized.Where(i => i).Take(1).Subscribe(_ =>
        {
            // Palettes first: the unit bodies read them.
            SingletonMonoBehaviour<PaletteHolder>.Instance.Initialize();
            SingletonMonoBehaviour<UnitHolder>.Instance.Initialize();
            gameObject.AddComponent<VEController>().Initialize(new VoxelEditTransferer());
        });
        MyAddressables.Initialize();
    }

}
