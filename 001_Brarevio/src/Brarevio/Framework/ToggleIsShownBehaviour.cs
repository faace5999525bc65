/*
 * When executed, flips the assigned ShowableViewModel's IsShown, showing it if hidden and hiding
 * it if shown.
 */
using UnityEngine;

namespace Brarevio.Framework
{
    public class ToggleIsShownBehaviour : MonoBehaviour, IExecutableBehaviour
    {
        [SerializeField] ShowableViewModel dialog;

        public void Execute()
        {
            dialog.IsShown.Value = !dialog.IsShown.Value;
        }
    }
}
