// Stand-in for TextMesh Pro's TMPro.TextContainer (the old text area component), written for this project.
using UnityEngine;
using UnityEngine.EventSystems;

namespace TMPro
{
    [RequireComponent(typeof(RectTransform))]
    public class TextContainer : UIBehaviour
    {
    }
}
