using UnityEngine;
using UniRx;

public class TemporarySceneInitializerForVoxelEdit : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Subscribes before Initialize so a synchronous completion is not missed. Take(1) ends the
        // subscription after the first true.
        MyAddressables.IsInitialized.Where(i => i).Take(1).Subscribe(_ => { });
        MyAddressables.Initialize();
    }

}
