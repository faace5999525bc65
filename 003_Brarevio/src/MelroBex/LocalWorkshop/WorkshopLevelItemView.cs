/*
 * Unity component exposing the image, text and graphic view model of one workshop level entry.
 */
using UnityEngine;
using UnityEngine.UI;
using DalriVia.View;

namespace MelroBex.LocalWorkshop
{
    public class WorkshopLevelItemView : MonoBehaviour
    {
        public Image image;
        public Text text;
        public DeprecatedGraphicViewModel graphicViewModel;
    }
}
