/*
 * Turns on TextMeshPro auto-sizing for the assigned text when the component starts, so TextMeshPro
 * fits the font size to the text's rect.
 */
using TMPro;
using UnityEngine;

namespace MelroBex
{
    public class TextContainerExperiment : MonoBehaviour
    {
        [SerializeField] private TextMeshProUGUI text;
        [SerializeField] private TextContainer container;

        private void Start()
        {
            text.enableAutoSizing = true;
        }
    }
}
