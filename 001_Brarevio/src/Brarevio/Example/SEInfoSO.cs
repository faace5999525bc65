/*
 * Table of AudioInfo rows keyed by SE, refilled from the spreadsheet at path when its context-menu
 * entry runs.
 */
using System;
using UnityEngine;
using Brarevio.Framework;

namespace Brarevio.Example
{
    [CreateAssetMenu]
    public class SEInfoSO : AbstractGoogleSpreadSheetSO<AudioInfo, SE>
    {
        // For the editor
        [ContextMenu("LoadAssets")]
        public override async void LoadAssetsForEditor()
        {
            await LoadSpreadSheetAsync();
        }
    }
}
