/*
 * Runs configured executables when pointer flags on the sibling DeprecatedGraphicViewModel turn
 * true. The Odin-serialized dictionary maps each executable to the state that triggers it.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UniRx;
using UniRx.Triggers;
using System;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.Events;
using Sirenix.OdinInspector;

namespace DalriVia.View
{
    /// <summary>
    /// DeprecatedGraphicViewModelのフラグが反応したら実行するコンポーネント。
    /// </summary>
    [RequireComponent(typeof(DeprecatedGraphicViewModel))]
    public class OnGraphicViewModelEventExecuteBehaviour : SerializedMonoBehaviour
    {
        [SerializeField]
        private Dictionary<IDeprecatedExecutableBehaviour, GraphicViewState> executables =
            new Dictionary<IDeprecatedExecutableBehaviour, GraphicViewState>();

        private DeprecatedGraphicViewModel model;

        void Start()
        {
            model = GetComponent<DeprecatedGraphicViewModel>();
            // Each subscription fires on every true notification, including forced repeats from
            // clicks and a value already true when Start subscribes.
            executables.ToList().ForEach(kvp => {
                model
                .GetFlagOrInitialize(kvp.Value)
                .Where(b => b)
                .Subscribe(_ => kvp.Key.Execute())
                .AddTo(this);
            });
        }
    }
}
