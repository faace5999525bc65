/*
 * Turns pointer events on the required Graphic into boolean flags keyed by GraphicViewState, which
 * other components fetch through GetFlagOrInitialize. Hover follows enter and exit, left-button
 * clicks advance a two-step confirm, and exit or disabling the object clears flags. Click and down
 * flags use forced notification, so each event reaches subscribers even when the flag is already
 * true.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using UniRx.Triggers;
using System;

namespace DalriVia.View
{
    /// <summary>
    /// Graphicコンポーネントに対して、
    /// マウスイベントに応じたフラグを
    /// まとめて管理するためのクラス。
    /// </summary>
    [RequireComponent(typeof(Graphic))]
    public class DeprecatedGraphicViewModel : MonoBehaviour
    {
        private Dictionary<GraphicViewState, BoolReactiveProperty> flags =
            new Dictionary<GraphicViewState, BoolReactiveProperty>();

        [HideInInspector]
        public Graphic hitbox;

        /// <summary>
        /// Creates a flag as false on first lookup and returns that same instance afterwards, so
        /// early and late subscribers share one flag.
        /// </summary>
        public BoolReactiveProperty GetFlagOrInitialize(GraphicViewState state)
        {
            if (!flags.ContainsKey(state))
            {
                flags.Add(state, new BoolReactiveProperty());
            }
            return flags[state];
        }

        void Awake()
        {
            // お片付け
            gameObject.OnDisableAsObservable()
                .Subscribe((_) =>
                {
                    // Copying the values lets a subscriber look up a new state during this loop
                    // without altering the dictionary while it is being enumerated.
                    flags.Values
                        .ToList()
                        .ForEach((v) => v.SetValueAndForceNotify(false));
                })
                .AddTo(this);

            hitbox = GetComponent<Graphic>();

            // ポインター系
            hitbox.OnPointerEnterAsObservable()
                .Subscribe((_) => GetFlagOrInitialize(GraphicViewState.MouseOvered).Value = true)
                .AddTo(this);
            hitbox.OnPointerExitAsObservable()
                .Subscribe((_) =>
                {
                    GetFlagOrInitialize(GraphicViewState.MouseOvered).Value = false;
                    // Leaving the graphic cancels the confirm sequence, so the next click counts
                    // as the first again.
                    GetFlagOrInitialize(GraphicViewState.MouseClicked).SetValueAndForceNotify(false);
                    GetFlagOrInitialize(GraphicViewState.MouseFirstConfirmClicked).SetValueAndForceNotify(false);
                    GetFlagOrInitialize(GraphicViewState.MouseSecondConfirmClicked).SetValueAndForceNotify(false);
                })
                .AddTo(this);
            hitbox.OnPointerClickAsObservable()
                .Where((_) => Input.GetMouseButtonUp(0))
                .Subscribe((_) =>
                {
                    // The first click sets the first-confirm flag. Later clicks before exit set
                    // the second-confirm flag, because the first stays true.
                    if (GetFlagOrInitialize(GraphicViewState.MouseFirstConfirmClicked).Value)
                    {
                        // 二回目のクリック
                        GetFlagOrInitialize(GraphicViewState.MouseSecondConfirmClicked).SetValueAndForceNotify(true);
                    }
                    else
                    {
                        // 一回目のクリック
                        GetFlagOrInitialize(GraphicViewState.MouseFirstConfirmClicked).SetValueAndForceNotify(true);
                    }
                    GetFlagOrInitialize(GraphicViewState.MouseClicked).SetValueAndForceNotify(true);
                })
                .AddTo(this);
            hitbox.OnPointerDownAsObservable()
                .Where((_) => Input.GetMouseButtonDown(0))
                .Subscribe((_) => GetFlagOrInitialize(GraphicViewState.MouseDowned).SetValueAndForceNotify(true))
                .AddTo(this);
        }
    }
}
