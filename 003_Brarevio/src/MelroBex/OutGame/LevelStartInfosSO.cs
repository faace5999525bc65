/*
 * Serializable level start entries, each holding a name. They are loaded into a ScriptableObject
 * asset from a Google spreadsheet when the context menu item is run.
 */
using DalriVia.AssetManagement;
using DalriVia.Common;
using System;
using UnityEngine;

namespace MelroBex.OutGame
{
    [Serializable]
    public class LevelStartInfo
    {
        public string name;
    }

    [CreateAssetMenu]
    public class LevelStartInfosSO : GoogleSpreadsheetLoadableSO<LevelStartInfo, NotUsedEnum>
    {
        [ContextMenu("LoadFromGoogleSpreadSheet")]
        public async void LoadFromGoogleSpreadSheetAsync()
        {
            await LoadSpreadSheetAsync();
        }
    }
}
