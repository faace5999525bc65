/*
 * Static loader that requests every listed addressable material and sets IsInitialized once the
 * number of completed loads reaches the list size. With an empty list it reports initialized at
 * once and loads nothing.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.ResourceManagement.AsyncOperations;
using UniRx;
using System;
using System.Linq;

public class MyAddressables
{
  public static BoolReactiveProperty IsInitialized { get; private set; } = new BoolReactiveProperty(false);
  static IntReactiveProperty initializedNumber = new IntReactiveProperty(0);

  static List<string> paletMaterialAssets = new List<string>();

  public static void Initialize()
  {
    if (paletMaterialAssets.Count == 0)
    {
      IsInitialized.SetValueAndForceNotify(true);
    }

    // Also makes later calls return at once once initialization is done.
    if (IsInitialized.Value) return;

    // Subscribing before loading starts means no completion is missed. The initial emission of 0
    // does not pass, because the list is non-empty here. With three materials, the third
    // completion makes 3 ≤ 3 true, and Take(1) sets the flag once.
    initializedNumber
      .Where(i =>
      {
        return CountAssetsNumber() <= i;
      })
      .Take(1)
      .Subscribe(_ =>
      {
        IsInitialized.SetValueAndForceNotify(true);
      });

    LoadPalletMaterials();
  }

  static int CountAssetsNumber()
  {
    return paletMaterialAssets.Count;
  }

  static void NotifyLoaded()
  {
    initializedNumber.Value++;

  }

  static void LoadPalletMaterials()
  {
    paletMaterialAssets.ForEach(delegate (string m)
    {
      AsyncOperationHandle<Material> handle;
      handle = Addressables.LoadAssetAsync<Material>(m);
      // Addressables raises Completed for failed loads as well, so a failed material still counts
      // towards initialization.
      handle.Completed += (AsyncOperationHandle<Material> op) =>
      {
        NotifyLoaded();
      };
    });
  }
}
