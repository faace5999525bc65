/*
 * Runs the title screen as a three-state machine driven by mouse clicks. The first click after the
 * input wait plays the enter sound and the title animation. The next click after another wait
 * plays a random start voice and loads the level-select scene. Awake hides the background band and
 * the title text so that TitleAnimation can reveal them. In that animation the band grows from
 * zero height and then pulses, while the text slides in from the left and then sways. Update and
 * the state changes share timeElapsed and state.
 */
using DG.Tweening;
using UnityEngine;

/// <summary>
/// TitleCanvas上のUIのアニメーション制御クラス
/// </summary>
public class TitleCanvasTweens : MonoBehaviour
{
    [SerializeField, Header("遅延開始時間")]
    private float startDelay;
    [SerializeField, Header("TitleBackgroundExpanderのGameObject")]
    private GameObject titleBackgroundExpander;
    [SerializeField, Header("TitleBackgroundExpanderの伸びにかかる時間")]
    private float titleBackgroundDuration1;
    [SerializeField, Header("TitleBackgroundExpanderの収縮にかかる時間")]
    private float titleBackgroundDuration2;
    [SerializeField, Header("TitleTextのGameObject")]
    private GameObject titleText;
    [SerializeField, Header("TitleTextのアニメーション時間")]
    private float titleTextDuration1;
    [SerializeField, Header("TitleTextのアニメーション時間")]
    private float titleTextDuration2;
    /// <summary>タイトル画面の入力待ち秒数</summary>
    private float inputWait = 1.0f;
    private float timeElapsed;
    private TitleState state;

    private void Update()
    {
        // Time builds up every frame, clicks or not, so the wait counts from scene start or from
        // the last reset, not from a click.
        timeElapsed += Time.deltaTime;

        // Pressing the left, right or middle button this frame can advance the state. Frames with
        // no press stop here.
        if (!Input.GetMouseButtonDown(0) &&
            !Input.GetMouseButtonDown(1) &&
            !Input.GetMouseButtonDown(2))
        {
            return;
        }

        switch (state)
        {
            case TitleState.Default:
                // A click within inputWait (1 second) of the last reset is ignored. For example, a
                // click at 0.6 s does nothing and one at 1.2 s advances.
                if (timeElapsed <= inputWait)
                {
                    return;
                }

                // Resetting here means the second click needs a further full second after the
                // title animation starts.
                timeElapsed = 0;
                SingletonMonoBehaviour<SoundManager>.Instance.Play(SE.Enter);
                state = TitleState.Title;
                TitleAnimation();
                break;
            case TitleState.Title:
                if (timeElapsed <= inputWait)
                {
                    return;
                }

                // The state moves to Loading before the load starts, and Loading has no case, so
                // later clicks fall through and do nothing.
                state = TitleState.Loading;
                SingletonMonoBehaviour<SoundManager>.Instance.Play(SE.Enter);

                var voices = new System.Collections.Generic.List<SystemVoice>();
                voices.Add(SystemVoice.GameStart0);
                voices.Add(SystemVoice.GameStart1);
                voices.Add(SystemVoice.GameStart2);
                // The int overload of Random.Range excludes its upper bound, so each of the three
                // start voices has an equal chance.
                SingletonMonoBehaviour<SoundManager>.Instance.Play(voices[Random.Range(0, voices.Count)]);

                var loaderByLevelData = new SceneLoaderByLevelData();
                var levelData = new LevelData();
                levelData.gameMode = GameMode.LevelSelect;
                // Only the game mode is set on the fresh level data before it is passed to the
                // loader.
                loaderByLevelData.LoadScene(levelData, null, 1.5f, null);
                break;
        }
    }

    /// <summary>
    /// 初期化
    /// </summary>
    private void Awake()
    {
        titleBackgroundExpander.SetActive(false);
        titleText.SetActive(false);
    }

    /// <summary>
    /// タイトルのアニメーション
    /// </summary>
    public void TitleAnimation()
    {
        titleBackgroundExpander.SetActive(true);
        titleText.SetActive(true);

        // From() makes the band start at Y scale 0 and grow to its editor scale after startDelay.
        // When that ends, the band scales to 0.8 and back once, as two yoyo loops.
        var titleBackgroundTween = titleBackgroundExpander.transform
            .DOScaleY(0, titleBackgroundDuration1).SetEase(Ease.InQuad)
            .SetDelay(startDelay)
            .From()
            .OnComplete(() => titleBackgroundExpander.transform
                .DOScaleY(0.8f, titleBackgroundDuration2)
                .SetEase(Ease.OutQuad)
                .SetLoops(2, LoopType.Yoyo));

        // From() with SetRelative starts the text 1000 units left of its placed local X and slides
        // it into place. It then moves 50 world units left and back once.
        var titleTextTween = titleText.transform
            .DOLocalMoveX(-1000, titleTextDuration1)
            .From()
            .SetRelative(true)
            .SetDelay(startDelay)
            .SetEase(Ease.InQuad)
            .OnComplete(() => titleText.transform
                .DOMoveX(-50, titleTextDuration2)
                .SetRelative(true)
                .SetEase(Ease.OutQuad)
                .SetLoops(2, LoopType.Yoyo));

        SingletonMonoBehaviour<SoundManager>.Instance.Play(SystemVoice.DefaultTitle, 0.25f);
    }

    /// <summary>
    /// タイトル画面の状態
    /// </summary>
    private enum TitleState
    {
        Default,
        Title,
        Loading,
    }
}
