/*
 * Builds level-editor sliders for endless-mode settings and binds each one both ways to the level
 * data. Polling pushes data changes into the slider, and slider moves write rounded values back.
 * The sliders show only while the play mode is LevelEditEndless, and leaving that mode zeroes the
 * starting resources. Every subscription is tied to a new GameObject named Observer, so destroying
 * it ends all the bindings.
 */
using UniRx;
using UnityEngine;
using UnityEngine.UI;

public static class TmpLEEndlessSettingsObserver
{
    public static void Observe(GeneratableUICanvas generatableUICanvas, LevelDataVO levelDataVO)
    {
        var go = new GameObject("Observer");
        // 初期青リソース
        var slider1 = (GeneratableSlider)generatableUICanvas.Generate(ObservableUIType.IntSlider);
        slider1.SetLabel("初期青リソース");
        slider1.slider.maxValue = 10;

        // ObserveEveryValueChanged polls every frame, so writes made elsewhere also reach the
        // slider. Setting slider.value fires the value-changed stream, which writes back the same
        // value and causes no further change.
        levelDataVO.EndlessInitialResourceVO
            .ObserveEveryValueChanged(r => r.blueResource)
            .Subscribe(b => slider1.slider.value = b)
            .AddTo(go);

        // Even int sliders report floats, so the value is rounded; for example, 3.6 is stored as
        // 4.
        slider1.slider.OnValueChangedAsObservable()
            .Subscribe(v => levelDataVO.EndlessInitialResourceVO.blueResource = Mathf.RoundToInt(v))
            .AddTo(go);

        // 初期赤リソース
        var slider2 = (GeneratableSlider)generatableUICanvas.Generate(ObservableUIType.IntSlider);
        slider2.SetLabel("初期赤リソース");
        slider2.slider.maxValue = 10;

        levelDataVO.EndlessInitialResourceVO
            .ObserveEveryValueChanged(r => r.redResource)
            .Subscribe(b => slider2.slider.value = b)
            .AddTo(go);

        slider2.slider.OnValueChangedAsObservable()
            .Subscribe(v => levelDataVO.EndlessInitialResourceVO.redResource = Mathf.RoundToInt(v))
            .AddTo(go);

        // 初期緑リソース
        var slider3 = (GeneratableSlider)generatableUICanvas.Generate(ObservableUIType.IntSlider);
        slider3.SetLabel("初期緑リソース");
        slider3.slider.maxValue = 10;

        levelDataVO.EndlessInitialResourceVO
            .ObserveEveryValueChanged(r => r.greenResource)
            .Subscribe(b => slider3.slider.value = b)
            .AddTo(go);

        slider3.slider.OnValueChangedAsObservable()
            .Subscribe(v => levelDataVO.EndlessInitialResourceVO.greenResource = Mathf.RoundToInt(v))
            .AddTo(go);

        // 周回体力増加率
        var slider4 = (GeneratableSlider)generatableUICanvas.Generate(ObservableUIType.FloatSlider);
        slider4.SetLabel("周回体力増加率");
        slider4.slider.minValue = 1f;
        slider4.slider.maxValue = 1.5f;
        slider4.slider.value = levelDataVO.endlessHealthGainRate;

        // Both directions round to two decimals: 1.237 becomes Mathf.Round(123.7) / 100 = 1.24. A
        // drag therefore can't store finer steps than the slider shows.
        levelDataVO
            .ObserveEveryValueChanged(r => r.endlessHealthGainRate)
            .Subscribe(b => slider4.slider.value = Mathf.Round(b * 100f) / 100f)
            .AddTo(go);

        slider4.slider.OnValueChangedAsObservable()
            .Subscribe(v => levelDataVO.endlessHealthGainRate = Mathf.Round(v * 100f) / 100f)
            .AddTo(go);

        // 周回体力増加量
        var slider5 = (GeneratableSlider)generatableUICanvas.Generate(ObservableUIType.IntSlider);
        slider5.SetLabel("周回体力増加量");
        // The gain value runs up to 10000 and is stored as an int.
        slider5.slider.maxValue = 10000;

        levelDataVO
            .ObserveEveryValueChanged(r => r.endlessHealthGainValue)
            .Subscribe(b => slider5.slider.value = b)
            .AddTo(go);

        slider5.slider.OnValueChangedAsObservable()
            .Subscribe(v => levelDataVO.endlessHealthGainValue = Mathf.RoundToInt(v))
            .AddTo(go);

        // リソース初期化
        levelDataVO.ObserveEveryValueChanged(d => d.PlayGameMode)
            .Where(mode => !(mode == GameMode.LevelEditEndless))
            .Subscribe(d =>
            {
                // Runs whenever the polled mode is not endless. White is zeroed as well, although
                // it has no slider here, and the pollers carry the zeros into the hidden sliders.
                levelDataVO.EndlessInitialResourceVO.redResource = 0;
                levelDataVO.EndlessInitialResourceVO.greenResource = 0;
                levelDataVO.EndlessInitialResourceVO.blueResource = 0;
                levelDataVO.EndlessInitialResourceVO.whiteResource = 0;

            })
            .AddTo(go);

        // モード変更に応じたUI表示/非表示
        levelDataVO.ObserveEveryValueChanged(d => d.PlayGameMode)
            .Subscribe(mode =>
            {
                // The sliders stay generated and bound while hidden; only their visibility follows
                // the mode.
                slider1.gameObject.SetActive(mode == GameMode.LevelEditEndless);
                slider2.gameObject.SetActive(mode == GameMode.LevelEditEndless);
                slider3.gameObject.SetActive(mode == GameMode.LevelEditEndless);
                slider4.gameObject.SetActive(mode == GameMode.LevelEditEndless);
                slider5.gameObject.SetActive(mode == GameMode.LevelEditEndless);
            })
            .AddTo(go);

    }
}
