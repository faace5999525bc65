/*
 * Mirrors the Toggle's isOn into the ShowableViewModel on the same GameObject, inverted when
 * isReverse is set.
 */
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Brarevio.Framework
{
    [RequireComponent(typeof(Toggle))]
    [RequireComponent(typeof(ShowableViewModel))]
    public class ToggleToShowableViewModel : MonoBehaviour
    {
        [SerializeField] bool isReverse;
        
        Toggle toggle;
        ShowableViewModel showable;

        void Start()
        {
            toggle = GetComponent<Toggle>();
            showable = GetComponent<ShowableViewModel>();

            // ObserveEveryValueChanged polls isOn every frame and emits the starting value first,
            // so the showable is synced at Start. For example, isOn false with isReverse set gives
            // IsShown true.
            toggle
                .ObserveEveryValueChanged(t => t.isOn)
                .Subscribe(b =>
                {
                    showable.IsShown.Value = isReverse ? !b : b;
                })
                .AddTo(this)
                ;
        }
    }
}
