// Stand-in for Unity's UnityEngine.UI.Selectable, Button and Slider (plain: hold state and fire their events; no input
// handling: the Player invokes onClick and sets Slider.value).
using UnityEngine.EventSystems;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    /// <summary>Base of the interactive UI components. Field: m_Interactable (default true).</summary>
    public class Selectable : UIBehaviour
    {
        [SerializeField] private bool m_Interactable = true;

        public bool interactable { get => m_Interactable; set => m_Interactable = value; }
    }

    /// <summary>A button; clicking is onClick.Invoke(). Fields: m_Interactable.</summary>
    public class Button : Selectable
    {
        private readonly ButtonClickedEvent mOnClick = new ButtonClickedEvent();

        /// <summary>Raised when the button is clicked (each button has its own; Instantiate does not copy it).</summary>
        public ButtonClickedEvent onClick => mOnClick;

        /// <summary>The event type of onClick.</summary>
        public class ButtonClickedEvent : UnityEvent
        {
        }
    }

    /// <summary>
    /// A value between minValue and maxValue.
    /// Fields: m_MinValue (0), m_MaxValue (1), m_WholeNumbers (false), m_Value (0), m_Interactable.
    /// </summary>
    public class Slider : Selectable
    {
        [SerializeField] private float m_MinValue;
        [SerializeField] private float m_MaxValue = 1f;
        [SerializeField] private bool m_WholeNumbers;
        [SerializeField] private float m_Value;
        private readonly SliderEvent mOnValueChanged = new SliderEvent();

        public float minValue { get => m_MinValue; set => m_MinValue = value; }
        public float maxValue { get => m_MaxValue; set => m_MaxValue = value; }
        public bool wholeNumbers { get => m_WholeNumbers; set => m_WholeNumbers = value; }

        /// <summary>Setting clamps to [minValue, maxValue], rounds when wholeNumbers, and raises onValueChanged if the stored value changed.</summary>
        public float value
        {
            get => m_Value;
            set
            {
                float newValue = Mathf.Clamp(value, m_MinValue, m_MaxValue);
                if (m_WholeNumbers)
                {
                    newValue = Mathf.Round(newValue);
                }
                if (newValue == m_Value)
                {
                    return;
                }
                m_Value = newValue;
                mOnValueChanged.Invoke(newValue);
            }
        }

        /// <summary>Raised with the new value when value changes (each slider has its own).</summary>
        public SliderEvent onValueChanged => mOnValueChanged;

        /// <summary>The event type of onValueChanged.</summary>
        public class SliderEvent : UnityEvent<float>
        {
        }
    }
}
