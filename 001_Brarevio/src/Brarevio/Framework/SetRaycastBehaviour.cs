/*
 * When executed, sets whether the target graphic receives raycasts, and so pointer events, to the
 * inspector value.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Brarevio.Framework
{
    public class SetRaycastBehaviour : MonoBehaviour, IExecutableBehaviour
    {
        [SerializeField] Graphic target;
        [SerializeField] bool isRaycast;

        public void Execute()
        {
            target.raycastTarget = isRaycast;
        }
    }
}
