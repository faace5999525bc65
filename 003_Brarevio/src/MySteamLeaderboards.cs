/*
 * Wraps the Steam leaderboard UI helper for endless mode, deriving one leaderboard name per
 * endless level. Initialize sets the level before any download or upload uses it. After an upload,
 * scores around the user are fetched again. Start also lets a left click on the background hide
 * the whole canvas.
 */
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// パッケージヘルパーのSteamLeaderboardsのサンプル
/// </summary>
public class MySteamLeaderboards : MonoBehaviour
{
    /// <summary>
    /// Until Initialize runs, this default resolves to the name "Endless 2".
    /// </summary>
    private int endlessLevel = 1;

    //ステージエンドレスの最初のみ入る
    public void Initialize(int endlessLevel)
    {
        this.endlessLevel = endlessLevel;
    }

    //ステージ名に合わせて上位のスコアをダウンロード
    public void DownloadScoresTop()
    {
        LapinerTools.Steam.UI.SteamLeaderboardsUI.Instance.DownloadScores(GetEndlessLeaderboardName());
    }

    //ステージ名に合わせてマイスコア付近の成績をダウンロード
    public void DownloadScoresAroundUser()
    {
        // Requests entries within a range of 1000 around the user's own entry.
        LapinerTools.Steam.UI.SteamLeaderboardsUI.Instance.DownloadScoresAroundUser(GetEndlessLeaderboardName(), 1000);
    }

    // 現在の消費時間を, エンドレスレベルに合わせて Steam に登録する
    public void UploadScoreEndless(int score)
    {
        string name = GetEndlessLeaderboardName();
        LapinerTools.Steam.SteamMainBase<LapinerTools.Steam.SteamLeaderboardsMain>.Instance.IsDebugLogEnabled = true;
        LapinerTools.Steam.UI.SteamLeaderboardsUI.UploadScore(name, score, (p_leaderboardArgs) =>
        {
                                                            // Refresh the list of scores
                                                            LapinerTools.Steam.UI.SteamLeaderboardsUI.Instance.DownloadScoresAroundUser(name, 1000);
        });
    }

    // エンドレスレベルに合わせて, LeaderBoard の名前を取得する
    private string GetEndlessLeaderboardName()
    {
        // One-based: endlessLevel 0 gives "Endless 1".
        return "Endless " + (this.endlessLevel + 1);
    }

    // 以下、ページ内の右側のスコア表示を消すために作成しました
    [SerializeField]
    private Image background;
    private Canvas canvas;
    private void Start()
    {
        canvas = GetComponent<Canvas>();
        // Fires only if the left button is released on the click, and AddTo ends the subscription
        // when this component is destroyed.
        background.OnPointerClickAsObservable().Where(_ => Input.GetMouseButtonUp(0)).Subscribe(_ => canvas.enabled = false).AddTo(this);
    }
}
