/*
 * Stores whether Steam is initialized, resets every Steam stat when the top button is pressed, and
 * subscribes the bottom button with an empty handler.
 */
using MelroBex;
using Steamworks;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.UI;

public class SteamAchievementExperiment : MonoBehaviour
{
  MySteamUserStatVO statVO = new MySteamUserStatVO();
  bool achievement;

  private bool initialized;
  [SerializeField]
  private Button topButton;
  [SerializeField]
  private Button upButton;
  [SerializeField]
  private Button downButton;
  [SerializeField]
  private Button bottomButton;
  [SerializeField]
  private Text text;

  private void Start()
  {
    initialized = SteamManager.Initialized;

    topButton
      .OnPointerDownAsObservable()
      .Subscribe(_ =>
    {
    // Passing true clears achievements as well as stats.
    SteamUserStats.ResetAllStats(true);
    });

    bottomButton
      .OnPointerDownAsObservable()
      .Subscribe(_ =>
    {});
  }
}
