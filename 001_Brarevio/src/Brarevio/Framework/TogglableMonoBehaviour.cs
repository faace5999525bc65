/*
 * Exposes one Subject per component through which bool toggle events are published.
 */
using UniRx;
using UnityEngine;

namespace Brarevio.Framework
{
    public class TogglableMonoBehaviour : MonoBehaviour, IToggable
    {
        public Subject<bool> ToggleSubject { get; } = new Subject<bool>();
    }
}
