/*
 * On every wave number value, including the one present at subscription, requests enemy icon
 * spawning. It then replaces the previous wave-start banner with a new one reading Wave N counted
 * from one, plays it, and requests spawning again.
 */
using System.Linq;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

public class OnWaveNumberChangedSpawnEnemyIconsAndShowUIObserver
{
    /// <summary>
    /// Keeps the last banner across changes so the next change can destroy it first.
    /// </summary>
    private static UIAnimation ui;
    public static void Observe(IntReactiveProperty waveNumber, EnemyIconsVO enemyIconsVO)
    {
        var observer = new GameObject("Observer");
        waveNumber.Subscribe(_ =>
        {
            enemyIconsVO.spawnSubject.OnNext(true);

            if (ui != null) Object.Destroy(ui.gameObject);
            ui = SingletonMonoBehaviour<PrefabHolder>.Instance.Instantiate(UIType.WaveStart, Vector3.zero, Quaternion.identity);
            ui.GetComponentsInChildren<Text>().ToList().ForEach(t => t.text = $"Wave {waveNumber.Value + 1}");
            ui.Play();
            enemyIconsVO.spawnSubject.OnNext(true);
        })
        .AddTo(observer);
    }
}
