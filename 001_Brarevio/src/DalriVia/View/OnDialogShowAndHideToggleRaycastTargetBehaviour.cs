/*
 * Lets the required Graphic catch raycasts only while the referenced model is shown: one filtered
 * subscription turns raycastTarget on for true, and another turns it off for false. The check at
 * the end of Start turns it off at once when the model starts hidden.
 */
using UnityEngine;
using UniRx;
using UniRx.Triggers;
using DG.Tweening;
using UnityEngine.UI;
using System;

namespace DalriVia.View
{
    /// <summary>
    /// ダイアログ表示/非表示に応じてGraphicのRaycastTargetプロパティを変更するコンポーネント。
    /// </summary>
    [RequireComponent(typeof(Graphic))]
    public class OnDialogShowAndHideToggleRaycastTargetBehaviour : MonoBehaviour
    {
        [SerializeField]
        private DeprecatedShowableViewModel model;

        private Graphic graphic;

        void Start()
        {
            graphic = GetComponent<Graphic>();
            model.IsShown
                .Where(b => b)
                .Subscribe(_ => graphic.raycastTarget = true)
                .AddTo(this);
            model.IsShown
                .Where(b => !b)
                .Subscribe(_ => graphic.raycastTarget = false)
                .AddTo(this);
            if (!model.IsShown.Value)
            {
                graphic.raycastTarget = false;
            }
        }
    }
}
