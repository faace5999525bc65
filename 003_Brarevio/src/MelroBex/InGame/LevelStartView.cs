/*
 * Holds inspector-set references for the level start dialog: the showable dialog, an enemy icon
 * template and its parent, and three text models.
 */
using UnityEngine;
using DalriVia.View;
using DalriVia;
using UnityEngine.UI;

namespace MelroBex.InGame
{
    public class LevelStartView : MonoBehaviour
    {
        public DeprecatedShowableViewModel levelStartDialog;
        public Image originalEnemyIconDialog;
        public Transform enemyIconsParent;
        public TextViewModel gameModeText;
        public TextViewModel levelNumberText;
        public TextViewModel titleText;
    }
}
