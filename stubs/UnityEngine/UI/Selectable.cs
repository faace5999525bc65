// Stand-in for Unity's UnityEngine.UI.Selectable, written for this project.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    /// <summary>The base of the controls that can be used: it decides whether the control is interactable.</summary>
    public class Selectable : UIBehaviour
    {
        [SerializeField] private bool m_Interactable = true;

        /// <summary>
        /// Whether the control can be used: its own flag, and every CanvasGroup above it up to (and including) the
        /// first one that ignores its parent groups.
        /// </summary>
        public virtual bool IsInteractable()
        {
            if (!m_Interactable) return false;
            for (var t = transform; t != null; t = t.parent)
            {
                var ignoreParents = false;
                foreach (var group in t.GetComponents<CanvasGroup>())
                {
                    if (!group.enabled) continue;
                    if (!group.interactable) return false;
                    if (group.ignoreParentGroups) ignoreParents = true;
                }
                if (ignoreParents) break;
            }
            return true;
        }
    }
}
