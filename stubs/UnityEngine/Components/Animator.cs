// Stand-in for Unity's Animator, AnimatorStateInfo and StateMachineBehaviour, written for this project. No pose is
// computed: the animator keeps its current state, which Play sets and which takes effect at the animator update
// after Update, as in Unity. A controller may describe its states (see RuntimeAnimatorController.standInStates):
// then the default state is entered first, a state with an exit moves on when its length has run, and the state's
// behaviours get OnStateEnter/OnStateExit.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public partial class Animator : Behaviour
    {
        static bool hooked;

        /// <summary>The controller the state below belongs to; when runtimeAnimatorController changes, it all starts over.</summary>
        RuntimeAnimatorController stateController;

        string currentState;
        float stateTime;
        string pendingState;
        float pendingTime;
        bool pendingNormalized;
        readonly Dictionary<StateMachineBehaviour, StateMachineBehaviour> instances =
            new Dictionary<StateMachineBehaviour, StateMachineBehaviour>();

        public Animator()
        {
            if (hooked) return;
            hooked = true;
            EngineLoop.Updating += UpdateAll;
        }

        [field: SerializeField] public RuntimeAnimatorController runtimeAnimatorController { get; set; }

        /// <summary>The controller after a change of runtimeAnimatorController has been taken in.</summary>
        RuntimeAnimatorController Controller
        {
            get
            {
                if (!ReferenceEquals(stateController, runtimeAnimatorController))
                {
                    stateController = runtimeAnimatorController;
                    instances.Clear();
                    currentState = null;
                    pendingState = null;
                    stateTime = 0f;
                }
                return stateController;
            }
        }

        /// <summary>Plays the state from a normalized time (0 = start); the default keeps a state that is already playing.</summary>
        public void Play(string stateName, int layer = -1, float normalizedTime = float.NegativeInfinity) =>
            Request(stateName, normalizedTime, true);

        /// <summary>Plays the state from a time in seconds; the default keeps a state that is already playing.</summary>
        public void PlayInFixedTime(string stateName, int layer = -1, float fixedTime = float.NegativeInfinity) =>
            Request(stateName, fixedTime, false);

        void Request(string stateName, float time, bool normalized)
        {
            _ = Controller;
            if (float.IsNegativeInfinity(time))
            {
                if (pendingState == null && currentState == stateName) return;
                time = 0f;
            }
            pendingState = stateName;
            pendingTime = time;
            pendingNormalized = normalized;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            _ = Controller;
            var length = LengthOf(currentState);
            return new AnimatorStateInfo(currentState, length, length > 0f ? stateTime / length : 0f);
        }

        /// <summary>This animator's copy of the first behaviour of the type on the controller's states, or null.</summary>
        public T GetBehaviour<T>() where T : StateMachineBehaviour
        {
            var controller = Controller;
            if (controller == null) return null;
            return controller.standInStates
                .SelectMany(s => s.behaviours)
                .Where(b => b is T)
                .Select(b => (T) InstanceOf(b))
                .FirstOrDefault();
        }

        StateMachineBehaviour InstanceOf(StateMachineBehaviour template)
        {
            if (!instances.TryGetValue(template, out var copy))
            {
                copy = (StateMachineBehaviour) ScriptableObject.CreateInstance(template.GetType());
                ObjectCloner.CopyFields(template, copy, new Dictionary<Object, Object>());
                instances[template] = copy;
            }
            return copy;
        }

        AnimatorStandInState StateNamed(string stateName) =>
            Controller == null || stateName == null ? null : Controller.standInStates.FirstOrDefault(s => s.name == stateName);

        float LengthOf(string stateName) => StateNamed(stateName)?.length ?? 0f;

        static void UpdateAll()
        {
            var animators = GameObject.AllLive()
                .Where(g => g.activeInHierarchy)
                .SelectMany(g => g.components.OfType<Animator>())
                .ToList();
            foreach (var a in animators)
            {
                if (a.isActiveAndEnabled) a.Step(Time.deltaTime);
            }
        }

        void Step(float deltaTime)
        {
            var controller = Controller;
            if (pendingState == null && currentState == null && controller != null && controller.standInStates.Count > 0)
            {
                Request(controller.standInStates[0].name, 0f, false);
            }
            if (pendingState != null)
            {
                var next = pendingState;
                var time = pendingNormalized ? pendingTime * LengthOf(next) : pendingTime;
                pendingState = null;
                Enter(next, time);
                return;
            }
            if (currentState == null) return;
            stateTime += deltaTime;
            var state = StateNamed(currentState);
            if (state != null && !string.IsNullOrEmpty(state.exitTo) && stateTime >= state.length)
            {
                Enter(state.exitTo, stateTime - state.length);
            }
        }

        void Enter(string stateName, float time)
        {
            var old = StateNamed(currentState);
            if (old != null && currentState != null)
            {
                var info = GetCurrentAnimatorStateInfo(0);
                foreach (var b in old.behaviours.ToList()) InstanceOf(b).OnStateExit(this, info, 0);
            }
            currentState = stateName;
            stateTime = time;
            var state = StateNamed(stateName);
            if (state != null)
            {
                var info = GetCurrentAnimatorStateInfo(0);
                foreach (var b in state.behaviours.ToList()) InstanceOf(b).OnStateEnter(this, info, 0);
            }
        }
    }

    /// <summary>What an animator reports of its current state.</summary>
    public struct AnimatorStateInfo
    {
        readonly string stateName;

        internal AnimatorStateInfo(string stateName, float length, float normalizedTime)
        {
            this.stateName = stateName;
            this.length = length;
            this.normalizedTime = normalizedTime;
        }

        /// <summary>Whether this is the named state ("Attack" or "Base Layer.Attack").</summary>
        public bool IsName(string name) => stateName != null && (name == stateName || name == "Base Layer." + stateName);

        public float length { get; }

        public float normalizedTime { get; }
    }

    public abstract class StateMachineBehaviour : ScriptableObject
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }

        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
    }

    public partial class RuntimeAnimatorController
    {
        /// <summary>
        /// Stand-in only (Unity keeps this in the controller asset): the base layer's states, the first being the
        /// default one. Empty for a blank placeholder, whose animators then only keep the state name Play set.
        /// </summary>
        public List<AnimatorStandInState> standInStates = new List<AnimatorStandInState>();
    }

    /// <summary>Stand-in only: one state of a controller.</summary>
    [Serializable]
    public class AnimatorStandInState
    {
        public string name;
        /// <summary>Seconds the state's clip lasts.</summary>
        public float length = 1f;
        /// <summary>The state moved to when the clip has run (its exit-time transition), or null to stay.</summary>
        public string exitTo;
        public List<StateMachineBehaviour> behaviours = new List<StateMachineBehaviour>();
    }
}
