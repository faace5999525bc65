/*
 * Runs one list of executables each time the referenced model becomes shown and another each time
 * it becomes hidden.
 */
using UnityEngine;
using UniRx;
using Sirenix.OdinInspector;
using System.Collections.Generic;

namespace DalriVia.View
{
    /// <summary>
    /// ダイアログ表示/非表示に応じてDeprecatedExecutableComponentを実行するコンポーネント。
    /// </summary>
    public class OnShowAndHideExecuteBehaviour : SerializedMonoBehaviour
    {
        [SerializeField]
        private DeprecatedShowableViewModel model;
        [SerializeField]
        private List<IDeprecatedExecutableBehaviour> shownExecutables = new List<IDeprecatedExecutableBehaviour>();
        [SerializeField]
        private List<IDeprecatedExecutableBehaviour> hiddenExecutables = new List<IDeprecatedExecutableBehaviour>();

        /// <summary>
        /// The property replays its current value on subscribe. Keeping this false until both
        /// subscriptions exist filters that replay out, so only later changes run executables.
        /// </summary>
        private bool isInitialized = false;

        // Start is called before the first frame update
        void Start()
        {
            model.IsShown
                .Where(b => b && isInitialized)
                .Subscribe(_ => {
                    // Executables run in list order.
                    shownExecutables.ForEach(e => e.Execute());
                })
                .AddTo(this);
            model.IsShown
                .Where(b => !b && isInitialized)
                .Subscribe(_ => {
                    hiddenExecutables.ForEach(e => e.Execute());
                })
                .AddTo(this);
            isInitialized = true;
        }
    }
}
