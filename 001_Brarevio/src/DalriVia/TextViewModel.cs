using UniRx;
using TMPro;
using UnityEngine;

namespace DalriVia
{
    /// <summary>
    /// A TMP text with its translation key and a subject announcing new strings.
    /// </summary>
    [RequireComponent(typeof(TextMeshProUGUI))]
    public class TextViewModel : MonoBehaviour, ITextable
    {
        private TextMeshProUGUI text;
        private readonly Subject<string> onTextChangedSubject = new Subject<string>();

        public TextMeshProUGUI Text
        {
            get
            {
                InitializeIfNot();
                return text;
            }
        }

        public Subject<string> OnTextChangedSubject => onTextChangedSubject;

        public string TranslationKey { get; set; } = "";

        private void Awake()
        {
            InitializeIfNot();
        }

        /// <summary>
        /// Lets Text be read before this object's Awake has run. RequireComponent keeps a
        /// TextMeshProUGUI on the object, so the lookup finds one.
        /// </summary>
        public void InitializeIfNot()
        {
            if (text != null) return;
            text = GetComponent<TextMeshProUGUI>();
        }
    }
}
