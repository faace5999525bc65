using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Brarevio.Tests.Showcase
{
    public class UnitShowcaseTests : Game
    {
        [Fact]
        public void TheShowcaseShowsItsSelectorTogglesAndRotationOnceSteamIsReady()
        {
            StartGame();
            new SceneLoaderByLevelData().LoadScene(new LevelData { gameMode = GameMode.LevelSelect }, null);
            Assert.True(EngineLoop.RunUntil(() => Object.FindObjectOfType<LevelSelectController>() != null, 300));
            var showcase = Object.FindObjectOfType<UnitIntroductionView>();
            EngineLoop.RunFrames(3);
            var name = showcase.unitSelectorView.text;
            Assert.Equal("あおきりたん", name.GetComponent<DalriVia.TextViewModel>().TranslationKey);

            Click(showcase.unitSelectorView.transform.Find("Previous").GetComponent<Button>());
            var shown = showcase.units.Single(u => u.gameObject.activeSelf);
            Assert.Equal(UnitType.GreenItako, shown.unitType);
            Assert.Equal("みどりいたこ", name.GetComponent<DalriVia.TextViewModel>().TranslationKey);

            showcase.attackButton.onClick.Invoke();
            EngineLoop.RunFrame();
            Assert.True(shown.GetComponentInChildren<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Attack"));
            showcase.eyesToggles[EyeAnimationType.Smile].isOn = true;
            showcase.voiceToggles[VoiceType.Win].isOn = true;
            showcase.rotateToggle.isOn = true;
            EngineLoop.RunFrames(60);
            Assert.True(shown.transform.Find("Body/Eyes/Smile").gameObject.activeSelf);
            var voice = SoundManager.Instance.GetVoicePlayer(UnitType.GreenItako).GetSource();
            Assert.True(voice.isPlaying);
            Assert.StartsWith("Win", voice.clip.name);
            Assert.NotEqual(0f, showcase.unitParent.transform.eulerAngles.y);
        }
    }
}
