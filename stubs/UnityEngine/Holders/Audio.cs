// Stand-in for Unity's UnityEngine.AudioBehaviour and AudioSource (plain: hold what the game sets; no sound output).
namespace UnityEngine
{
    /// <summary>Base of the audio components.</summary>
    public class AudioBehaviour : Behaviour
    {
    }

    /// <summary>
    /// Holds a clip and playback settings; Play/Stop only flip isPlaying.
    /// Fields: m_Clip, m_Volume (default 1), m_Time, m_Loop, m_IsPlaying.
    /// </summary>
    public sealed class AudioSource : AudioBehaviour
    {
        [SerializeField] private AudioClip m_Clip;
        [SerializeField] private float m_Volume = 1f;
        [SerializeField] private float m_Time;
        [SerializeField] private bool m_Loop;
        [SerializeField] private bool m_IsPlaying;

        public AudioClip clip { get => m_Clip; set => m_Clip = value; }
        public float volume { get => m_Volume; set => m_Volume = value; }
        public float time { get => m_Time; set => m_Time = value; }
        public bool loop { get => m_Loop; set => m_Loop = value; }

        /// <summary>True from Play until Stop (nothing plays, so it does not end by itself).</summary>
        public bool isPlaying => m_IsPlaying;

        public void Play()
        {
            m_IsPlaying = true;
        }

        public void Stop()
        {
            m_IsPlaying = false;
        }
    }
}
