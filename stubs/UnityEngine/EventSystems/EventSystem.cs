// Stand-in for Unity's UnityEngine.EventSystems.EventSystem (which one is current), written for this project.
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    public partial class EventSystem
    {
        static readonly List<EventSystem> systems = new List<EventSystem>();

        static EventSystem() => EngineLoop.Resetting += () => systems.Clear();

        protected override void OnEnable()
        {
            base.OnEnable();
            if (!systems.Contains(this)) systems.Add(this);
        }

        protected override void OnDisable()
        {
            systems.Remove(this);
            base.OnDisable();
        }
    }
}
