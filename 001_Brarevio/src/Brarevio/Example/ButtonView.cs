/*
 * Scene component pairing a button's GraphicViewModel with its TextMeshPro label.
 */
using TMPro;
using UnityEngine;
using DalriVia;
using Brarevio.Framework;

namespace Brarevio.Example
{
    public class ButtonView : MonoBehaviour
    {
        public GraphicViewModel graphicViewModel;
        public TextMeshProUGUI text;
    }
}
