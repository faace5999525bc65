/*
 * ScriptableObject asset holding a list of AudioInfo entries, with serialized url and dir fields
 * and an editor context-menu entry named for spreadsheet loading.
 */
using System.Collections.Generic;
using UnityEngine;
using Sirenix.OdinInspector;
using Qitz.DataUtil;
using UniRx.Async;
using Brarevio.Framework;

namespace Brarevio.Example
{
    [CreateAssetMenu]
    public class AudioClipsSO : SerializedScriptableObject, IGoogleSpreadSheetLoadable
    {
        [SerializeField]
        private string url;

        [SerializeField]
        private string dir;

        public List<AudioInfo> infos;

        [ContextMenu("LoadGoogleSpreadSheet")]
        public async void LoadGoogleSpreadSheet()
        {
        }
    }
}
