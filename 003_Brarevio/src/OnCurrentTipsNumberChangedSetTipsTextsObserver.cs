/*
 * Updates the tips title and body whenever the tip number changes, reading the text from the tips
 * list in the scriptable object holder.
 */
using UniRx;
using UnityEngine;
using TMPro;

internal class OnCurrentTipsNumberChangedSetTipsTextsObserver
{
    internal static void Observe(IntReactiveProperty currentTipsNumber, TextMeshProUGUI tipsTitle, TextMeshProUGUI tipsText)
    {
        currentTipsNumber
            .Subscribe(i => 
            {
                // Numbers with no entry are ignored, which leaves the previous text in place.
                if(SingletonMonoBehaviour<ScriptableObjectHolder>.Instance.tipsListSO.tips.ContainsKey(i))
                {
                    var str = SingletonMonoBehaviour<ScriptableObjectHolder>.Instance.tipsListSO.tips[i];
                    // Underscores in the stored text become line breaks.
                    str = str.Replace('_', '\n');
                    tipsText.text = str;
                    // Key i is shown as i + 1, so key 0 in a list of 8 reads "Tips 1/8".
                    tipsTitle.text = $"Tips {i + 1}/{SingletonMonoBehaviour<ScriptableObjectHolder>.Instance.tipsListSO.tips.Count}";
                }
            })
            .AddTo(tipsText);
    }
}
