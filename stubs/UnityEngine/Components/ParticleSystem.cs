// Stand-in for Unity's ParticleSystem, written for this project. No particles are made: the system keeps its main
// settings and whether it plays, from Play until Stop.

namespace UnityEngine
{
    public partial class ParticleSystem : Component
    {
        // The main module's settings; prefab files set them by these names.
        [SerializeField] float duration = 5f;
        [SerializeField] float startLifetime = 5f;

        bool playing;

        /// <summary>The main module: a view onto this system's settings, so setting through a copy changes the system.</summary>
        public MainModule main => new MainModule(this);

        /// <summary>Plays this system and the systems below it.</summary>
        public void Play()
        {
            foreach (var ps in Tree()) ps.playing = true;
        }

        /// <summary>Stops this system and the systems below it.</summary>
        public void Stop()
        {
            foreach (var ps in Tree()) ps.playing = false;
        }

        ParticleSystem[] Tree() => gameObject.GetComponentsInChildren<ParticleSystem>(true);

        public struct MainModule
        {
            readonly ParticleSystem system;

            internal MainModule(ParticleSystem system) => this.system = system;

            public float duration
            {
                get => system.duration;
                set => system.duration = value;
            }

            public MinMaxCurve startLifetime
            {
                get => new MinMaxCurve(system.startLifetime);
                set => system.startLifetime = value.constant;
            }
        }

        /// <summary>A value that is a constant here (Unity's curves and ranges are not kept).</summary>
        public struct MinMaxCurve
        {
            public MinMaxCurve(float constant) => this.constant = constant;

            public float constant { get; set; }

            public static implicit operator MinMaxCurve(float constant) => new MinMaxCurve(constant);
        }
    }
}
