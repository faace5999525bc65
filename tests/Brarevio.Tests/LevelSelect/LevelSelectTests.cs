using System.Linq;
using System.Reflection;
using Brarevio.Framework;
using Brarevio.UI;
using Steamworks;
using TMPro;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace Brarevio.Tests.LevelSelect
{
    /// <summary>The level select screen, reached as the title reaches it: SceneLoaderByLevelData with level select data.</summary>
    public class LevelSelectTests : Game
    {
        /// <summary>
        /// Both read the singletons on each use, so they follow whatever instance is current.
        /// </summary>
        static LevelSelectRepository Repository => SingletonMonoBehaviour<RepositoryHolder>.Instance.LevelSelectRepository;
        static OutGameSettingsVO Settings => SingletonMonoBehaviour<OutGameSettingsVO>.Instance;

        /// <summary>Starts the game, loads level select and runs frames until its opening is over and the menu takes input.</summary>
        static KFLevelSelectView OpenLevelSelect()
        {
            StartGame();
            new SceneLoaderByLevelData().LoadScene(new LevelData { gameMode = GameMode.LevelSelect }, null);
            Assert.True(EngineLoop.RunUntil(() => Object.FindObjectOfType<LevelSelectController>() != null
                                                  && Repository.state.Value == KFLevelSelectState.Progress, 600));
            EngineLoop.RunFrame();
            return Object.FindObjectOfType<KFLevelSelectView>();
        }

        static void Choose(KFLevelSelectView view, KFLevelSelectState state) => Click(view.menueButtons[state]);

        /// <summary>Steam stats as the level results leave them: a rank per cleared challenge level.</summary>
        static void ClearChallengeLevels(params LevelRank[] ranks)
        {
            // Stat names are "rank" plus the level index: (S, B) sets rank0 to S and rank1 to B.
            for (var i = 0; i < ranks.Length; i++) SteamUserStats.SetStat("rank" + i, (int) ranks[i]);
            // Stored, so that level select reads these ranks when it opens.
            SteamUserStats.StoreStats();
        }

        /// <summary>
        /// The child index is the challenge level number.
        /// </summary>
        static Image ChallengeLevelButton(KFLevelSelectView view, int level) =>
            view.challengeButtonsParent.transform.GetChild(level).GetComponent<Image>();

        /// <summary>
        /// Button is a child name such as "Next" or "Previous".
        /// </summary>
        static void ClickSelector(EnumSelectorView selector, string button) =>
            Click(selector.transform.Find(button));

        [Fact]
        public void EachMenuTabShowsItsDialogOnly()
        {
            var view = OpenLevelSelect();

            foreach (var state in new[] { KFLevelSelectState.Challenge, KFLevelSelectState.Endless, KFLevelSelectState.Practice,
                         KFLevelSelectState.LevelEdit, KFLevelSelectState.Settings, KFLevelSelectState.Progress })
            {
                Choose(view, state);
                Assert.Equal(state, Repository.state.Value);
                // Exactly one dialog is active: the chosen one.
                Assert.Equal(new[] { state }, view.dialogs.Where(d => d.Value.activeSelf).Select(d => d.Key));
            }

            // Choosing a challenge level hides the grid; its back button brings the grid back and hides the sub buttons.
            Choose(view, KFLevelSelectState.Challenge);
            // Selecting level 0 directly, without a click on its button.
            Repository.challengeLevel.Value = 0;
            EngineLoop.RunFrame();
            Assert.False(view.dialogs[KFLevelSelectState.Challenge].activeSelf);
            Assert.True(view.subButtons[LevelSelectSubButtonType.ChallengePlay].gameObject.activeSelf);
            Click(view.subButtons[LevelSelectSubButtonType.ChallengeBack].hitbox);
            Assert.True(view.dialogs[KFLevelSelectState.Challenge].activeSelf);
            Assert.False(view.subButtons[LevelSelectSubButtonType.ChallengePlay].gameObject.activeSelf);

            // Another tab forgets the selected level.
            Choose(view, KFLevelSelectState.Endless);
            // -1 means no level is selected.
            Assert.Equal(-1, Repository.challengeLevel.Value);
        }

        [Fact]
        public void SettingsGoIntoTheRunningGame()
        {
            var view = OpenLevelSelect();
            Choose(view, KFLevelSelectState.Settings);
            // The mixer is read through reflection from the private audioMixer field, so renaming
            // that field breaks this test.
            var mixer = (AudioMixer) typeof(SoundManager).GetField("audioMixer", BindingFlags.NonPublic | BindingFlags.Instance)
                .GetValue(SingletonMonoBehaviour<SoundManager>.Instance);

            view.bgmVolumeSlider.value = -12f;
            view.seVolumeSlider.value = -20f;
            view.voiceVolumeSlider.value = -5f;
            EngineLoop.RunFrame();
            Assert.Equal(-12f, Settings.bgmVolume.Value);
            Assert.True(mixer.GetFloat("BGMVol", out var bgm) && bgm == -12f);
            // The SE slider at -20 reads back as -80 in the mixer, while BGM and voice pass
            // through unchanged.
            Assert.True(mixer.GetFloat("SEVol", out var se) && se == -80f);
            Assert.True(mixer.GetFloat("VoiceVol", out var voice) && voice == -5f);

            // Full screen at start; Next steps to Windowed.
            Assert.True(Screen.fullScreen);
            ClickSelector(view.screenModeSelector, "Next");
            Assert.Equal(ScreenMode.Windowed, Settings.screenModeReactiveProperty.Value);
            Assert.False(Screen.fullScreen);

            var water = Object.FindObjectOfType<SubStructureInitializer>().transform;
            Assert.Equal(GraphicsQualityMode.High, Settings.graphicsQualityModeReactiveProperty.Value);
            // Previous steps from High to Normal, which is quality level 1 and swaps the water
            // objects.
            ClickSelector(view.graphicModeSelector, "Previous");
            Assert.Equal(GraphicsQualityMode.Normal, Settings.graphicsQualityModeReactiveProperty.Value);
            Assert.Equal(1, QualitySettings.GetQualityLevel());
            Assert.True(water.Find("WaterNormal").gameObject.activeSelf);
            Assert.False(water.Find("WaterHigh").gameObject.activeSelf);

            // Previous steps from EN to JP; the extra frame lets the change reach the settings.
            ClickSelector(view.languageSelector, "Previous");
            EngineLoop.RunFrame();
            Assert.Equal(Language.JP, Settings.languageReactiveProperty.Value);
        }

        [Fact]
        public void ASettingPersistsAcrossARestartOfTheSettings()
        {
            var view = OpenLevelSelect();
            Choose(view, KFLevelSelectState.Settings);
            view.bgmVolumeSlider.value = -9f;
            ClickSelector(view.graphicModeSelector, "Previous");

            // Only what reached disk by the quit survives the reload and is read by a fresh
            // settings object.
            Application.Quit();
            PlayerPrefs.ReloadFromDisk();
            var restarted = new GameObject("Settings").AddComponent<OutGameSettingsVO>();
            restarted.LoadLocalSaveData();

            Assert.Equal(-9f, restarted.bgmVolume.Value);
            Assert.Equal(GraphicsQualityMode.Normal, restarted.graphicsQualityModeReactiveProperty.Value);
        }

        [Fact]
        public void QuitNeedsTwoClicks()
        {
            var view = OpenLevelSelect();
            Choose(view, KFLevelSelectState.Settings);

            // The first click only arms the quit.
            Click(view.shutdownButton.graphic);
            Assert.False(Application.HasQuit);
            Click(view.shutdownButton.graphic);
            Assert.True(Application.HasQuit);
        }

        [Fact]
        public void TextsFollowTheLanguageSetting()
        {
            var view = OpenLevelSelect();
            var start = view.subButtons[LevelSelectSubButtonType.ChallengePlay].text;
            // EN is the language at start.
            Assert.Equal(Language.EN, Settings.languageReactiveProperty.Value);
            Assert.Equal("Start", start.text);
            Assert.Equal("English", view.languageSelector.text.text);

            Choose(view, KFLevelSelectState.Settings);
            ClickSelector(view.languageSelector, "Previous");
            EngineLoop.RunFrame();

            Assert.Equal("スタート", start.text);
            Assert.Equal("にほんご", view.languageSelector.text.text);
        }

        [Fact]
        public void TheExtraDialogOpensAndCloses()
        {
            // The extra dialog's button shows only once the last challenge level is cleared.
            ClearChallengeLevels(LevelRank.B, LevelRank.B, LevelRank.B);
            var view = OpenLevelSelect();
            var dialog = view.transform.Find("ExtraDialog");
            var body = dialog.Find("Body");
            var background = dialog.GetComponent<Image>();
            // Closed: the body is scaled to zero and the background takes no raycasts.
            Assert.Equal(Vector3.zero, body.localScale);
            Assert.False(background.raycastTarget);

            // One button per extra level (LevelData/Extra/0), beside the hidden original.
            var levels = dialog.Find("Body/Levels");
            // Two children: the hidden original at index 0 and one clone for the single extra
            // level, labelled "1".
            Assert.Equal(2, levels.childCount);
            Assert.Equal("1", levels.GetChild(1).GetComponentInChildren<TextMeshProUGUI>().text);

            Click(view.openExtraDialogButton);
            Assert.True(dialog.GetComponent<FlaggableViewModel>().IsFlagged.Value);
            EngineLoop.RunFrames(40);
            Assert.Equal(Vector3.one, body.localScale);
            Assert.Equal(1f, background.color.a);
            Assert.True(background.raycastTarget);
            var extraLevel = levels.GetChild(1).GetComponent<Image>();
            Assert.True(extraLevel.raycastTarget);

            Click(dialog.Find("Body/Close"));
            // Raycasts stop at once on close, before the 30-frame shrink ends.
            Assert.False(background.raycastTarget);
            EngineLoop.RunFrames(30);
            Assert.Equal(Vector3.zero, body.localScale);
            Assert.Equal(0f, background.color.a);

            // Opened again, a cloned level button starts its extra level.
            Click(view.openExtraDialogButton);
            EngineLoop.RunFrames(40);
            Click(extraLevel);
            Assert.True(EngineLoop.RunUntil(() => Object.FindObjectOfType<LevelView>() != null, 300));
            Assert.IsType<LevelEditChallengeModeVO>(SingletonMonoBehaviour<RepositoryHolder>.Instance.LevelRepository.GameModeVO);
        }

        [Fact]
        public void ClearedChallengeLevelsShowTheirRankFromTheStats()
        {
            ClearChallengeLevels(LevelRank.S, LevelRank.B);
            var view = OpenLevelSelect();
            Choose(view, KFLevelSelectState.Challenge);

            // Cleared levels 0 and 1 show their rank letters; uncleared level 2 shows its
            // one-based number, 3.
            var texts = Enumerable.Range(0, 3).Select(l => ChallengeLevelButton(view, l).GetComponentInChildren<TextMeshProUGUI>()).ToList();
            Assert.Equal(new[] { "S", "B", "3" }, texts.Select(t => t.text));
            Assert.Equal(SingletonMonoBehaviour<MyUtility>.Instance.GetRankColor(LevelRank.S), texts[0].color);
        }

        [Fact]
        public void ALevelPastTheNextUnclearedOneStaysLocked()
        {
            ClearChallengeLevels(LevelRank.S);
            var view = OpenLevelSelect();
            Choose(view, KFLevelSelectState.Challenge);
            // With only level 0 cleared, level 1 is the next uncleared one, so level 2 stays
            // locked and black.
            var locked = ChallengeLevelButton(view, 2);
            Assert.Equal(Color.black, locked.color);

            Click(locked);

            Assert.Equal(-1, Repository.challengeLevel.Value);
            Assert.True(view.dialogs[KFLevelSelectState.Challenge].activeSelf);
            Assert.False(view.subButtons[LevelSelectSubButtonType.ChallengePlay].gameObject.activeSelf);
        }

        [Fact]
        public void TheSelectedLevelIsPreviewed()
        {
            var view = OpenLevelSelect();
            Choose(view, KFLevelSelectState.Challenge);

            Click(ChallengeLevelButton(view, 0));
            // 120 frames let the preview model build.
            EngineLoop.RunFrames(120);

            var levelData = new LevelDataFileLoader().LoadFromResources("LevelData/Challenge/0");
            // One child per terrain position; only x and z are compared, not height.
            Assert.Equal(levelData.terrainPositions.Count, Repository.modelsVO.currentLevelModel.transform.childCount);
            Assert.All(Repository.modelsVO.currentLevelModel.GetComponentsInChildren<EditableTerrainView>(),
                t => Assert.Contains(levelData.terrainPositions, p => p.x == t.transform.position.x && p.z == t.transform.position.z));
        }

        [Fact]
        public void ClickingAModelShowsItsInfo()
        {
            var view = OpenLevelSelect();

            ClickAt(Repository.unitModels[UnitType.BlueKiritan].transform.position);
            Assert.True(view.unitInfoDialogView.gameObject.activeSelf);
            Assert.Equal("あおきりたん", view.unitInfoDialogView.unitNameText.text);
            Click(view.subButtons[LevelSelectSubButtonType.InfoBack].hitbox);
            Assert.False(view.unitInfoDialogView.gameObject.activeSelf);

            ClickAt(Repository.enemyModels[EnemyType.Walker].transform.position);
            Assert.True(view.enemyInfoDialogView.gameObject.activeSelf);
            Assert.Equal("ウォーカー", view.enemyInfoDialogView.transform.Find("Name").GetComponent<TextMeshProUGUI>().text);
        }

        [Fact]
        public void ChallengeLevelTwoStartsWithItsData()
        {
            // Levels 0 and 1 are cleared, so level 2 is open.
            ClearChallengeLevels(LevelRank.S, LevelRank.A);
            var view = OpenLevelSelect();
            Choose(view, KFLevelSelectState.Challenge);

            Click(ChallengeLevelButton(view, 2));
            Click(view.subButtons[LevelSelectSubButtonType.ChallengePlay].hitbox);

            Assert.True(EngineLoop.RunUntil(() => Object.FindObjectOfType<LevelView>() != null, 300));
            Assert.Equal(SceneLoaderByLevelData.LevelScene, SceneManager.GetActiveScene().name);
            var level = SingletonMonoBehaviour<RepositoryHolder>.Instance.LevelRepository;
            Assert.IsType<ChallengeModeVO>(level.GameModeVO);
            Assert.Equal(2, level.GameModeVO.currentLevel);
            Assert.Equal(new LevelDataFileLoader().LoadFromResources("LevelData/Challenge/2").unitTypes, level.LevelDataVO.AvailableUnits.UnitTypes);
        }

        [Fact]
        public void PracticeStartsFromItsOwnLevelData()
        {
            var view = OpenLevelSelect();
            Choose(view, KFLevelSelectState.Practice);

            Click(view.subButtons[LevelSelectSubButtonType.PracticePlay].hitbox);

            Assert.True(EngineLoop.RunUntil(() => Object.FindObjectOfType<LevelView>() != null, 300));
            var level = SingletonMonoBehaviour<RepositoryHolder>.Instance.LevelRepository;
            Assert.IsType<PracticeModeVO>(level.GameModeVO);
            Assert.Equal(GameMode.Practice, level.LevelDataVO.GameMode);
        }
    }
}
