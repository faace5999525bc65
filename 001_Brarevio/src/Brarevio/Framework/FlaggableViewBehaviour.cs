/*
 * Runs a view's animation lists in response to a FlaggableViewModel flag. Initialize builds the
 * lists through the subclass and plays the initial list. After that, it plays the flagged or
 * unflagged list on each later change of the flag.
 */
using System.Collections.Generic;
using Sirenix.OdinInspector;
using UniRx;
using UnityEngine;

namespace Brarevio.Framework
{
    [RequireComponent(typeof(FlaggableViewModel))]
    public abstract class FlaggableViewBehaviour : SerializedMonoBehaviour, IFlaggableTransformBehaviourable, ITransformBehaviourable, IInitialTransformExecutable, IFlaggedTransformExecutable, IUnflaggedTransformExecutable
    {
        private FlaggableViewModel model;
        public abstract List<ITransformExecutable> InitialBehaviours { get; }
        public abstract List<ITransformExecutable> FlaggedBehaviours { get; }
        public abstract List<ITransformExecutable> UnflaggedBehaviours { get; }

        protected abstract void SetBehaviours();

        [Button]
        public void Initialize()
        {
            model = GetComponent<FlaggableViewModel>();
            SetBehaviours();

            InitialBehaviours.ForEach(a => a.Execute());
            // A UniRx reactive property pushes its current value on subscribe. Keeping this false
            // until both subscriptions exist stops that first value from starting an open or close
            // animation.
            var isInitialized = false;
            model.IsFlagged
                .Where(f => f && isInitialized)
                .Subscribe(_ => FlaggedBehaviours.ForEach(b => b.Execute()))
                .AddTo(this);
            model.IsFlagged
                .Where(f => !f && isInitialized)
                .Subscribe(_ => UnflaggedBehaviours.ForEach(b => b.Execute()))
                .AddTo(this);

            isInitialized = true;
        }

        /// <summary>
        /// Odin inspector buttons for replaying a list by hand. They use the lists built in
        /// Initialize and throw before it has run.
        /// </summary>
        [Button]
        private void ExecuteInitialBehaviours()
        {
            InitialBehaviours.ForEach(b => b.Execute());
        }

        [Button]
        private void ExecuteFlaggedBehaviours()
        {
            FlaggedBehaviours.ForEach(b => b.Execute());
        }

        [Button]
        private void ExecuteUnflaggedBehaviours()
        {
            UnflaggedBehaviours.ForEach(b => b.Execute());
        }
    }

    public enum GraphicViewFlag
    {
        MouseOvering,
        MouseClicked,
        MouseDowned,
        MouseFirstClicked,
        MouseSecondClicked
    }
}
