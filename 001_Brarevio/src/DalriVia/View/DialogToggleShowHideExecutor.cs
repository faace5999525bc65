/*
 * Flips the referenced dialog's IsShown flag on each Execute call, so one executor both opens and
 * closes it.
 */
using UnityEngine;
using UniRx;
using UniRx.Triggers;

namespace DalriVia.View
{
    /// <summary>
    /// トグルボタンでダイアログの表示状態を変更可能にするコンポーネント。
    /// </summary>
    public class DialogToggleShowHideExecutor : MonoBehaviour, IDeprecatedExecutableBehaviour
    {
        [SerializeField]
        private DeprecatedShowableViewModel dialog;
        public void Execute()
        {
            dialog.IsShown.Value = !dialog.IsShown.Value;
        }
    }
}
