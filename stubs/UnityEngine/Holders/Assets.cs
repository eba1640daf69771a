// Stand-in for Unity's asset types UnityEngine.Sprite, Texture, AudioClip, TextAsset and AsyncOperation
// (plain: they hold what is set; no pixels, no sound).
namespace UnityEngine
{
    /// <summary>A sprite placeholder: only its name.</summary>
    public sealed class Sprite : Object
    {
    }

    /// <summary>A texture placeholder: only its name.</summary>
    public class Texture : Object
    {
    }

    /// <summary>A sound placeholder holding its length in seconds. Field: m_Length.</summary>
    public sealed class AudioClip : Object
    {
        [SerializeField] private float m_Length;

        internal AudioClip(float length)
        {
            m_Length = length;
        }

        /// <summary>Length in seconds, as the loading stub read it.</summary>
        public float length => m_Length;
    }

    /// <summary>A text asset holding its text. Field: m_Text.</summary>
    public class TextAsset : Object
    {
        [SerializeField] private string m_Text;

        public TextAsset(string text)
        {
            m_Text = text;
        }

        public string text => m_Text;
    }

    /// <summary>An operation that is always already done.</summary>
    public class AsyncOperation
    {
        public bool isDone => true;
    }
}
