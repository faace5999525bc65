/*
 * UI references set in the inspector: each menu object with the modes that show it, one button per
 * mode, and the label for the current mode.
 */
using System.Collections.Generic;
using UnityEngine;
using DalriVia.View;
using TMPro;
using Sirenix.OdinInspector;

namespace Brarevio.LevelEdit
{
    public class KFLevelEditView : SerializedMonoBehaviour
    {
        public Dictionary<GameObject, List<KFLevelEditUIMode>> menues;
        public Dictionary<KFLevelEditUIMode, DeprecatedGraphicViewModel> menuButtons;

        public TextMeshProUGUI menuText;
    }
}
