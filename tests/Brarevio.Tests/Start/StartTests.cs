using Steamworks;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Brarevio.Tests.Start
{
    public class StartTests : Game
    {
        [Fact]
        public void StartUpReachesTheTitleWithTheSavedSettings()
        {
            // Settings are stored as JSON under "LocalSaveData". A graphicsQualityMode of 0 must
            // read back as GraphicsQualityMode.Low.
            PlayerPrefs.SetString("LocalSaveData", JsonUtility.ToJson(new LocalSaveData { graphicsQualityMode = 0, bgmVolume = -12f }));
            PlayerPrefs.ReloadFromDisk();

            Assert.NotNull(StartGame());

            Assert.Equal("FirstScene", SceneManager.GetActiveScene().name);
            var settings = SingletonMonoBehaviour<OutGameSettingsVO>.Instance;
            Assert.Equal(GraphicsQualityMode.Low, settings.graphicsQualityModeReactiveProperty.Value);
            Assert.Equal(-12f, settings.bgmVolume.Value);
        }

        [Fact]
        public void ACursorInTheModFolderIsUsedFromTheStart()
        {
            var cursorFolder = Application.persistentDataPath + "/Mod/Cursor";
            System.IO.Directory.CreateDirectory(cursorFolder);
            // The 24-pixel width lets the assert below tell that this file was the one loaded.
            System.IO.File.WriteAllBytes(cursorFolder + "/Cursor.png", new Texture2D(24, 24).EncodeToPNG());

            Assert.NotNull(StartGame());
            Assert.NotNull(Cursor.CurrentTexture);
            Assert.Equal(24, Cursor.CurrentTexture.width);
        }

        [Fact]
        public void AnOwnerOfTheSkinPackChoosesItBeforeTheTitle()
        {
            SteamStandIn.SetDlcInstalled(OutGameSettingsVO.dlcSkinPack1Id.m_AppId, true);
            var view = OpenFirstScene();
            // Thirty frames bring the skin dialog body up to full scale.
            EngineLoop.RunFrames(30);

            Assert.StartsWith("Now Loading", view.transform.Find("Text").GetComponent<TextMeshProUGUI>().text);
            Assert.Equal(Vector3.one, view.transform.Find("Dialog/Body").localScale);
            Click(view.skin1Button);
            Assert.Equal("ON", view.skin1Text.text);
            // Choosing a skin does not go on to the title. Only OK does.
            Assert.Null(Object.FindObjectOfType<TitleController>());

            Click(view.okButton);
            Assert.True(EngineLoop.RunUntil(() => Object.FindObjectOfType<TitleController>() != null, 300));
            Assert.True(SingletonMonoBehaviour<OutGameSettingsVO>.Instance.IsDLCSkinPack1Enabled);
        }

        [Fact]
        public void TwoClicksOnTheTitleReachLevelSelect()
        {
            Assert.NotNull(StartGame());
            var title = Object.FindObjectOfType<TitleCanvasTweens>();
            var banner = title.transform.Find("TitleBackgroundExpander").gameObject;
            // Ninety frames let the title intro and its units come up before the first click.
            EngineLoop.RunFrames(90);
            Assert.NotEmpty(Object.FindObjectsOfType<UnitBaseView>());

            // The first click only opens the banner, and the scene stays "FirstScene". The second
            // click goes to level select.
            Click(title);
            Assert.True(banner.activeSelf);
            Assert.Equal("FirstScene", SceneManager.GetActiveScene().name);

            EngineLoop.RunFrames(90);
            Click(title);
            Assert.True(EngineLoop.RunUntil(() => Object.FindObjectOfType<LevelSelectController>() != null, 300));
            Assert.Equal("002_LevelSelect", SceneManager.GetActiveScene().name);
        }

        [Fact]
        public void QuittingSavesTheSettings()
        {
            Assert.NotNull(StartGame());
            SingletonMonoBehaviour<OutGameSettingsVO>.Instance.SetBGMVolume(-7f);

            // Quitting is what writes the settings to PlayerPrefs. The reload then reads them as
            // stored.
            Application.Quit();

            PlayerPrefs.ReloadFromDisk();
            Assert.Equal(-7f, JsonUtility.FromJson<LocalSaveData>(PlayerPrefs.GetString("LocalSaveData")).bgmVolume);
        }
    }
}
