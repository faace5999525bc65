/*
 * Redraws the enemy number and type labels whenever the selected enemy changes, or when its delay,
 * initial health or type changes. A new selection redraws at once. The watchers of the previous
 * enemy are then torn down by destroying their host object, and three per-frame watches are
 * created on the new enemy. Every change, whichever field it comes from, runs the same full
 * redraw.
 */
using TMPro;
using UniRx;
using UnityEngine;
using System.Linq;
using MelroBex;

namespace Brarevio.LevelEdit
{
    class OnEditingEnemyInformationVOChangedUpdateViewObserverObserver
    {
        internal static void Observe(ReactiveProperty<EnemyInformationVO> editingEnemyVO, LevelDataVO levelDataVO,
            DialsView healthDials, DialsView delayDials, TextMeshProUGUI enemyNumberText, TextMeshProUGUI enemyTypeText)
        {
            // observer holds the selection subscription for good, while observer2 holds only the
            // watches on the current enemy and is replaced on each selection.
            GameObject observer = new GameObject("Observer"), observer2 = new GameObject("Observer");
            editingEnemyVO
                .Where(vo => vo != null)
                .Subscribe(vo =>
                {
                    UpdateEnemyView(vo, levelDataVO, healthDials, delayDials, enemyNumberText, enemyTypeText);
                    Object.Destroy(observer2);
                    observer2 = new GameObject("Observer");
                    // ObserveEveryValueChanged also emits the current value when subscribed, so a
                    // selection causes several redraws, not just one.
                    vo.ObserveEveryValueChanged(i => i.delay)
                    .Subscribe(value => UpdateEnemyView(vo, levelDataVO, healthDials, delayDials, enemyNumberText, enemyTypeText)).AddTo(observer2);
                    vo.ObserveEveryValueChanged(i => i.initialHealth)
                    .Subscribe(value => UpdateEnemyView(vo, levelDataVO, healthDials, delayDials, enemyNumberText, enemyTypeText)).AddTo(observer2);
                    vo.ObserveEveryValueChanged(i => i.type)
                    .Subscribe(type => UpdateEnemyView(vo, levelDataVO, healthDials, delayDials, enemyNumberText, enemyTypeText)).AddTo(observer2);
                }).AddTo(observer);
        }

        private static void UpdateEnemyView(EnemyInformationVO enemyVO, LevelDataVO levelDataVO,
    DialsView healthDials, DialsView delayDials, TextMeshProUGUI enemyNumberText, TextMeshProUGUI enemyTypeText)
        {
            if (enemyVO != null)
            {
                // Every wave is re-sorted by delay before the index is read, so the number shown
                // matches the enemy's place after a delay edit.
                levelDataVO.OriginalWaves.ToList().ForEach(w => w.OrderEnemyByDelay());
                // The index is 1-based. For example, the third of five enemies shows "3 / 5".
                int index = levelDataVO.GetCurrentOriginalWave(enemyVO).EnemyInformationVOs.IndexOf(enemyVO) + 1;

                LocalizeTextUseCase.SetTextAndTranslationKey(enemyNumberText.GetComponent<DalriVia.TextViewModel>(),
                    index + " / " + levelDataVO.GetCurrentOriginalWave(enemyVO).EnemyInformationVOs.Count);
                LocalizeTextUseCase.SetTextAndTranslationKey(enemyTypeText.GetComponent<DalriVia.TextViewModel>(),
                    MasterData.EnemyNames[enemyVO.type]);
            }
        }
    }
}
