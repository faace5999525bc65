/*
 * Shows the wave label as the one-based current wave over the total, refreshed on each change. For
 * example, index 2 with 5 waves gives "W 3/5".
 */
using MelroBex;
using TMPro;
using UniRx;

namespace Brarevio.LevelEdit
{
    internal class OnWaveNumberChangedUpdateTextObserver
    {
        internal static void Observe(IntReactiveProperty waveNumber, LevelDataVO levelDataVO, TextMeshProUGUI waveText)
        {
            waveNumber
                .Subscribe(n => LocalizeTextUseCase.SetTextAndTranslationKey(waveText.GetComponent<DalriVia.TextViewModel>(), "W " + (waveNumber.Value + 1) + "/" + levelDataVO.OriginalWaves.Count))
                .AddTo(waveText);
        }
    }
}
