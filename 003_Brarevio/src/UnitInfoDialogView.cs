/*
 * Fills a unit info dialog for one unit type: the matching icon is shown, and name, attack, range,
 * frequency, target, skill and description come from the unit info list held by
 * ScriptableObjectHolder. Every text goes through LocalizeTextUseCase via the TextViewModel on the
 * same object, and the three numeric ratings are drawn as five-star strings.
 */
using MelroBex;
using Sirenix.OdinInspector;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;


public class UnitInfoDialogView : SerializedMonoBehaviour
{
    [SerializeField]
    Transform tweenTarget;

    public Dictionary<UnitType, AnimationUIView> unitIcons;
    public TextMeshProUGUI unitNameText;
    public TextMeshProUGUI unitAttackRateText;
    public TextMeshProUGUI unitAttackRangeText;
    public TextMeshProUGUI unitAttackFrequencyText;
    public TextMeshProUGUI unitAttackTargetText;
    public TextMeshProUGUI unitAttackSpecialText;
    public TextMeshProUGUI unitInfoText;

    public void SetUnitType(UnitType unitType)
    {
        // All icons are switched so only the one keyed by unitType stays active.
        unitIcons.ToList().ForEach(kvp => {
            kvp.Value.gameObject.SetActive(kvp.Key == unitType);
        });

        // Each text object needs a DalriVia.TextViewModel component, since every write below goes
        // through GetComponent.
        var unitInfo = SingletonMonoBehaviour<ScriptableObjectHolder>.Instance.unitInfoListSO.unitInfos[unitType];
        LocalizeTextUseCase.SetTextAndTranslationKey(unitNameText.GetComponent<DalriVia.TextViewModel>(), unitInfo.name);
        LocalizeTextUseCase.SetTextAndTranslationKey(unitAttackRateText.GetComponent<DalriVia.TextViewModel>(),
            FromIntToStars(unitInfo.attack));
        LocalizeTextUseCase.SetTextAndTranslationKey(unitAttackRangeText.GetComponent<DalriVia.TextViewModel>(),
            FromIntToStars(unitInfo.range));
        LocalizeTextUseCase.SetTextAndTranslationKey(unitAttackFrequencyText.GetComponent<DalriVia.TextViewModel>(),
            FromIntToStars(unitInfo.frequency));
        LocalizeTextUseCase.SetTextAndTranslationKey(unitAttackTargetText.GetComponent<DalriVia.TextViewModel>(), unitInfo.target);
        LocalizeTextUseCase.SetTextAndTranslationKey(unitAttackSpecialText.GetComponent<DalriVia.TextViewModel>(), unitInfo.skill);
        LocalizeTextUseCase.SetTextAndTranslationKey(unitInfoText.GetComponent<DalriVia.TextViewModel>(), unitInfo.description);
    }

    private string FromIntToStars(int value)
    {
        string value_str = "";
        // Always five characters: value 3 gives ★★★☆☆, 0 or less gives all hollow stars and 5 or
        // more all filled.
        for (int i = 0; i < 5; i++)
        {
            value_str += i < value ? "★" : "☆";
        }

        return value_str;
    }
}
