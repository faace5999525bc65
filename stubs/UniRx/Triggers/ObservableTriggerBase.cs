// Replacement for UniRx.Triggers (the base of the trigger components), written for this project.
using UnityEngine;

namespace UniRx.Triggers
{
    /// <summary>
    /// A hidden component that turns Unity messages into observables. It is added on demand; when it is destroyed (with
    /// its GameObject, even one that never woke) its observables complete.
    /// </summary>
    public abstract class ObservableTriggerBase : MonoBehaviour
    {
        bool destroyRaised;
        bool watched;

        internal static T GetOrAdd<T>(GameObject gameObject) where T : ObservableTriggerBase
        {
            var trigger = gameObject.GetComponent<T>() ?? gameObject.AddComponent<T>();
            // A copy made by Instantiate is not watched yet: its private fields are not copied.
            if (!trigger.watched)
            {
                trigger.watched = true;
                DestroyWatcher.Watch(trigger, trigger.RaiseDestroy);
            }
            return trigger;
        }

        void OnDestroy() => RaiseDestroy();

        void RaiseDestroy()
        {
            if (destroyRaised) return;
            destroyRaised = true;
            RaiseOnCompletedOnDestroy();
        }

        protected abstract void RaiseOnCompletedOnDestroy();
    }
}
