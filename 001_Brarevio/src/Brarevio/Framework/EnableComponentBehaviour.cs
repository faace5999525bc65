/*
 * When executed, sets the enabled state of an inspector-assigned list of components: enabled
 * unless isDisable is set. The two subclasses fix the component type to Graphic and Outline.
 */
using System.Collections.Generic;
using Sirenix.OdinInspector;
using UnityEngine;
using UnityEngine.UI;

namespace Brarevio.Framework
{
    public abstract class EnableComponentBehaviour<T> : SerializedMonoBehaviour, IExecutableBehaviour where T : Behaviour
    {
        [SerializeField] List<T> components;

        [SerializeField] bool isDisable;

        public void Execute()
        {
            components.ForEach(c => c.enabled = !isDisable);
        }
    }

    public class EnableGraphicsBehaviour : EnableComponentBehaviour<Graphic>
    {
    }

    public class EnableOutlineBehaviour : EnableComponentBehaviour<Outline>
    {
    }
}
