/*
 * Asset table limited to Unity object types, giving subclasses a shared LoadAssetsInDirectory step
 * for editor loading.
 */
using System;
using UnityEngine;
using Brarevio.Framework;

namespace Brarevio.Framework
{
    public abstract class AbstractLocalAssetsSO<T1, T2> : AbstractAssetsSO<T1, T2> 
        where T1 : UnityEngine.Object
        where T2 : Enum
    {
        protected void LoadAssetsInDirectory()
        {

        }
    }
}
