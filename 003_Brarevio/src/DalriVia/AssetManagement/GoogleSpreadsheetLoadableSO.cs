using System;
using Brarevio.Framework;

namespace DalriVia.AssetManagement
{
    /// <summary>
    /// Assets filled from spreadsheet rows; the framework's AbstractGoogleSpreadSheetSO holds the loading.
    /// </summary>
    public abstract class GoogleSpreadsheetLoadableSO<T, E> : AbstractGoogleSpreadSheetSO<T, E> where E : Enum
    {
        public override void LoadAssetsForEditor()
        {
        }
    }
}
