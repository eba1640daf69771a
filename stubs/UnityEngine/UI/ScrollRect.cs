// Stand-in for Unity's UnityEngine.UI.ScrollRect (plain: holds the horizontal position and fires onValueChanged; no scrolling).
using UnityEngine.EventSystems;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    /// <summary>Holds a horizontal scroll position. Field: m_HorizontalNormalizedPosition.</summary>
    public class ScrollRect : UIBehaviour
    {
        [SerializeField] private float m_HorizontalNormalizedPosition;
        private readonly ScrollRectEvent mOnValueChanged = new ScrollRectEvent();

        /// <summary>Setting stores the value and raises onValueChanged with (value, 0).</summary>
        public float horizontalNormalizedPosition
        {
            get => m_HorizontalNormalizedPosition;
            set
            {
                m_HorizontalNormalizedPosition = value;
                mOnValueChanged.Invoke(new Vector2(value, 0f));
            }
        }

        /// <summary>Raised when the position is set (each scroll rect has its own).</summary>
        public ScrollRectEvent onValueChanged => mOnValueChanged;

        /// <summary>The event type of onValueChanged.</summary>
        public class ScrollRectEvent : UnityEvent<Vector2>
        {
        }
    }
}
