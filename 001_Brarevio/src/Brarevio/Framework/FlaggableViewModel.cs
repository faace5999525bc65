/*
 * Holds a serialized, inspector-editable reactive bool that FlaggableViewBehaviour watches to
 * drive its animations.
 */
using UniRx;
using UnityEngine;

namespace Brarevio.Framework
{
    public class FlaggableViewModel : MonoBehaviour, IFlaggable
    {
        [SerializeField]
        private BoolReactiveProperty isFlagged = new BoolReactiveProperty();
        public BoolReactiveProperty IsFlagged => isFlagged;
    }
}
