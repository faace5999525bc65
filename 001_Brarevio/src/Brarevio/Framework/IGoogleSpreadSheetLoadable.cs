/*
 * Internal contract for types that load data through LoadGoogleSpreadSheet.
 */
using UnityEngine;

namespace Brarevio.Framework
{
    interface IGoogleSpreadSheetLoadable
    {
        void LoadGoogleSpreadSheet();
    }
}
