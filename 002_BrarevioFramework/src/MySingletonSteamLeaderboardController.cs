namespace Brarevio.Framework
{
  using LapinerTools.Steam.UI;
  using Sirenix.OdinInspector;
  using UniRx;
  using UniRx.Triggers;
  using UnityEngine;
  using UnityEngine.UI;

  public class MySingletonSteamLeaderboardController : SingletonMonoBehaviour<MySingletonSteamLeaderboardController>
  {
    [SerializeField]
    private Image       background;

    public IToggable    Togglable { get; private set; }
    public ReactiveProperty<string> currentName = new ReactiveProperty<string>("");

    private void Awake()
    {
      base.Awake();
    }

    public void Initialize()
    {
      Togglable = GetComponent<IToggable>();

      // Empty names are filtered out, so the initial "" value never triggers a download; any
      // non-empty name downloads again on every change, including repeats set after a different
      // name.
      currentName.Where(n => 0 < n.Length).
        Subscribe(n =>
        {  
          SteamLeaderboardsUI.Instance.DownloadScoresAroundUser(n, 1000);
        }).AddTo(this);
      
      // Clicking the backdrop closes the overlay by sending false through the same toggle stream
      // that external callers use.
      background.OnPointerClickAsObservable().
        Subscribe(_ =>
        {  
          Togglable.ToggleSubject.OnNext(false);
        }).AddTo(this);

      Togglable.ToggleSubject.
        Subscribe(b => { Show(b); }).AddTo(this);

      // Starts hidden by disabling only the Canvas, so this object and its subscriptions stay
      // active.
      Show(false);
    }

    [Button]
    private void Show(bool isShown)
    {
      GetComponent<Canvas>().enabled = isShown;
    }
  }
}
