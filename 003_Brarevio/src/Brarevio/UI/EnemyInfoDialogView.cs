/*
 * Fills an enemy info dialog. It looks up the enemy type's entry in the shared ScriptableObject
 * holder and writes its name, skill, description and three speed ratings through the localization
 * use case, with each speed shown as a five-star string.
 */
using DalriVia;
using MelroBex;
using TMPro;
using UnityEngine;

namespace Brarevio.UI
{
    public class EnemyInfoDialogView : MonoBehaviour
    {
        [SerializeField] private Transform tweenTarget;
        [SerializeField] private TextMeshProUGUI enemyNameText;
        [SerializeField] private TextMeshProUGUI enemyGroundSpeedText;
        [SerializeField] private TextMeshProUGUI enemyClimbSpeedText;
        [SerializeField] private TextMeshProUGUI enemyArialSpeedText;
        [SerializeField] private TextMeshProUGUI enemySkillText;
        [SerializeField] private TextMeshProUGUI enemyDescriptionText;

        public void SetEnemyType(EnemyType enemyType)
        {
            // Read afresh from the ScriptableObjectHolder singleton on each call; nothing is
            // cached on this view.
            var enemyInfo = SingletonMonoBehaviour<ScriptableObjectHolder>.Instance.enemyInfoListSO.enemyInfos[enemyType];
            // Each text needs a TextViewModel on its own GameObject, because GetComponent searches
            // only that object.
            LocalizeTextUseCase.SetTextAndTranslationKey(enemyNameText.GetComponent<TextViewModel>(), enemyInfo.name);
            LocalizeTextUseCase.SetTextAndTranslationKey(enemyGroundSpeedText.GetComponent<TextViewModel>(), FromIntToStars(enemyInfo.groundSpeed));
            LocalizeTextUseCase.SetTextAndTranslationKey(enemyClimbSpeedText.GetComponent<TextViewModel>(), FromIntToStars(enemyInfo.climbingSpeed));
            LocalizeTextUseCase.SetTextAndTranslationKey(enemyArialSpeedText.GetComponent<TextViewModel>(), FromIntToStars(enemyInfo.arialSpeed));
            LocalizeTextUseCase.SetTextAndTranslationKey(enemySkillText.GetComponent<TextViewModel>(), enemyInfo.skill);
            LocalizeTextUseCase.SetTextAndTranslationKey(enemyDescriptionText.GetComponent<TextViewModel>(), enemyInfo.description);
        }

        /// <summary>
        /// The result always has five characters: value 3 gives ★★★☆☆, 0 or less gives all hollow
        /// stars, and 5 or more gives all filled stars.
        /// </summary>
        private string FromIntToStars(int value)
        {
            var text = "";
            for (var i = 0; i < 5; i++)
            {
                text += i < value ? "★" : "☆";
            }
            return text;
        }
    }
}
