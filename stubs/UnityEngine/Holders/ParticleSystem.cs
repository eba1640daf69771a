// Stand-in for Unity's UnityEngine.ParticleSystem (plain: hands back the main and emission values the prefab sets; no particles).
namespace UnityEngine
{
    /// <summary>
    /// Holds the values of its main and emission modules.
    /// Fields: m_Duration (5), m_Loop (true), m_StartDelay (0), m_StartLifetime (5), m_EmissionEnabled (true),
    /// m_RateOverTime (10).
    /// </summary>
    public sealed class ParticleSystem : Component
    {
        [SerializeField] private float m_Duration = 5f;
        [SerializeField] private bool m_Loop = true;
        [SerializeField] private float m_StartDelay = 0f;
        [SerializeField] private float m_StartLifetime = 5f;
        [SerializeField] private bool m_EmissionEnabled = true;
        [SerializeField] private float m_RateOverTime = 10f;

        public MainModule main => new MainModule(this);

        public EmissionModule emission => new EmissionModule(this);

        /// <summary>View of the system's main values.</summary>
        public struct MainModule
        {
            private readonly ParticleSystem mSystem;

            internal MainModule(ParticleSystem system)
            {
                mSystem = system;
            }

            public float duration => mSystem.m_Duration;
            public bool loop => mSystem.m_Loop;
            public float startDelayMultiplier => mSystem.m_StartDelay;
            public float startLifetimeMultiplier => mSystem.m_StartLifetime;
        }

        /// <summary>View of the system's emission values.</summary>
        public struct EmissionModule
        {
            private readonly ParticleSystem mSystem;

            internal EmissionModule(ParticleSystem system)
            {
                mSystem = system;
            }

            public bool enabled => mSystem.m_EmissionEnabled;
            public float rateOverTimeMultiplier => mSystem.m_RateOverTime;
        }
    }
}
