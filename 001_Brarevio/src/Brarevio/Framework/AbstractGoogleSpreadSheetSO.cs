/*
 * Refills the table from the spreadsheet at path, dropping old entries and storing row i under key
 * i, so row 0 answers enum value 0 through GetByEnum.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using UniRx.Async;
using Qitz.DataUtil;

namespace Brarevio.Framework
{
    public abstract class AbstractGoogleSpreadSheetSO<T1, T2> : AbstractAssetsSO<T1, T2> where T2 : Enum
    {
        protected async UniTask LoadSpreadSheetAsync()
        {
            assets = new Dictionary<int, T1>();
            var items = await JsonFromGoogleSpreadSheet.GetTargetTypeDataFromGoogleSpreadSheetUrl<T1>(path);
            Enumerable.Range(0, items.Count).ToList().ForEach(i => assets.Add(i, items[i]));
        }
    }
}
