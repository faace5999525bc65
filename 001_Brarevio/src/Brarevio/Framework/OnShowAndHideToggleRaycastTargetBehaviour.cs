/*
 * Keeps the graphic's raycastTarget equal to ShowableViewModel.IsShown, so a hidden graphic stops
 * receiving pointer events.
 */
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Brarevio.Framework
{
    [RequireComponent(typeof(Graphic))]
    public class OnShowAndHideToggleRaycastTargetBehaviour : MonoBehaviour
    {
        [SerializeField] ShowableViewModel model;
        Graphic graphic;

        void Start()
        {
            graphic = GetComponent<Graphic>();
            
            model.IsShown
                .Where(b => b)
                .Subscribe(_ =>
                {
                    graphic.raycastTarget = true;
                })
                .AddTo(this)
                ;
            
            model.IsShown
                .Where(b => !b)
                .Subscribe(_ =>
                {
                    graphic.raycastTarget = false;
                })
                .AddTo(this)
                ;
            
            // The subscriptions already received the current value; this applies the hidden case
            // once more directly.
            if (!model.IsShown.Value)
            {
                graphic.raycastTarget = false;
            }
        }
    }
}
