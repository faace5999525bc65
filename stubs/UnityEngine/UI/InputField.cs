// Stand-in for Unity's UnityEngine.UI.InputField, written for this project.
using System;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    /// <summary>A text entry box: setting text raises onValueChanged only when the text changes.</summary>
    public class InputField : Selectable
    {
        [Serializable]
        public class OnChangeEvent : UnityEvent<string>
        {
        }

        [SerializeField] private string m_Text = "";
        [SerializeField] private OnChangeEvent m_OnValueChanged = new OnChangeEvent();

        public OnChangeEvent onValueChanged
        {
            get => m_OnValueChanged;
            set => m_OnValueChanged = value;
        }

        public string text
        {
            get => m_Text;
            set
            {
                var newText = value ?? "";
                if (m_Text == newText) return;
                m_Text = newText;
                m_OnValueChanged.Invoke(m_Text);
            }
        }
    }
}
