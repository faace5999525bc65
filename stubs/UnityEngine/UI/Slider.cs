// Stand-in for Unity's UnityEngine.UI.Slider, written for this project.
using System;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    /// <summary>
    /// A value between minValue and maxValue (whole numbers only if wholeNumbers). Setting the value clamps and rounds
    /// it, and onValueChanged is raised only when the stored value changes; changing the range re-clamps the value.
    /// </summary>
    public class Slider : Selectable
    {
        [Serializable]
        public class SliderEvent : UnityEvent<float>
        {
        }

        [SerializeField] private float m_MinValue;
        [SerializeField] private float m_MaxValue = 1f;
        [SerializeField] private bool m_WholeNumbers;
        [SerializeField] private float m_Value;
        [SerializeField] private SliderEvent m_OnValueChanged = new SliderEvent();

        public SliderEvent onValueChanged
        {
            get => m_OnValueChanged;
            set => m_OnValueChanged = value;
        }

        public float minValue
        {
            get => m_MinValue;
            set
            {
                if (m_MinValue == value) return;
                m_MinValue = value;
                Set(m_Value, true);
            }
        }

        public float maxValue
        {
            get => m_MaxValue;
            set
            {
                if (m_MaxValue == value) return;
                m_MaxValue = value;
                Set(m_Value, true);
            }
        }

        public bool wholeNumbers
        {
            get => m_WholeNumbers;
            set
            {
                if (m_WholeNumbers == value) return;
                m_WholeNumbers = value;
                Set(m_Value, true);
            }
        }

        public float value
        {
            get => m_WholeNumbers ? Mathf.Round(m_Value) : m_Value;
            set => Set(value, true);
        }

        float ClampValue(float input)
        {
            // Ordering the bounds lets a range with minValue above maxValue still clamp, unlike
            // Unity, which clamps between minValue and maxValue as given.
            var lo = Math.Min(m_MinValue, m_MaxValue);
            var hi = Math.Max(m_MinValue, m_MaxValue);
            var clamped = Mathf.Clamp(input, lo, hi);
            if (m_WholeNumbers) clamped = Mathf.Round(clamped);
            return clamped;
        }

        /// <summary>
        /// Only stores the value and raises the event; Unity's Slider also moves its fill and
        /// handle here.
        /// </summary>
        void Set(float input, bool sendCallback)
        {
            var newValue = ClampValue(input);
            if (m_Value == newValue) return;
            m_Value = newValue;
            if (sendCallback) m_OnValueChanged.Invoke(newValue);
        }
    }
}
