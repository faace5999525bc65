/*
 * Exposes four inspector-assigned transforms as read-only ITweenable properties, one for each kind
 * of tween: move, jump, rotate and scale.
 */
using UnityEngine;

namespace Brarevio.Framework
{
    public class TweenableMonoBehaviour : MonoBehaviour, ITweenable
    {
        [SerializeField] Transform moveParent;
        public Transform MoveParent => moveParent;

        [SerializeField] Transform jumpParent;
        public Transform JumpParent => jumpParent;

        [SerializeField] Transform rotateParent;
        public Transform RotateParent => rotateParent;

        [SerializeField] Transform scaleParent;
        public Transform ScaleParent => scaleParent;
    }
}
