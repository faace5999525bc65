using System;
using Brarevio.Framework;

namespace DalriVia.AssetManagement
{
    /// <summary>
    /// Assets keyed by an enum; the framework's AbstractAssetsSO holds them.
    /// </summary>
    public abstract class AssetsSO<TAsset, TEnum> : AbstractAssetsSO<TAsset, TEnum> where TEnum : Enum
    {
        public TAsset Get(TEnum e) => GetByEnum(e);

        public override void LoadAssetsForEditor()
        {
        }
    }
}
