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
            // The showcase is a scene of its own, which the host opens with the argument "showcase".
            Host.Program.OpenFirstScene(new[] { "showcase" });
            // Three frames let the showcase scene come up before its view is searched for.
            EngineLoop.RunFrames(3);
            var showcase = Object.FindObjectOfType<UnitIntroductionView>();
            var name = showcase.unitSelectorView.text;
            Assert.Equal("あおきりたん", name.GetComponent<DalriVia.TextViewModel>().TranslationKey);

            // Previous moves from the unit first shown to GreenItako. The selector name and the
            // info dialog must both follow the new unit.
            Click(showcase.unitSelectorView.transform.Find("Previous").GetComponent<Button>());
            var shown = showcase.units.Single(u => u.gameObject.activeSelf);
            Assert.Equal(UnitType.GreenItako, shown.unitType);
            Assert.Equal("みどりいたこ", name.GetComponent<DalriVia.TextViewModel>().TranslationKey);
            Assert.Equal("みどりいたこ", showcase.GetComponentInChildren<UnitInfoDialogView>().unitNameText.GetComponent<DalriVia.TextViewModel>().TranslationKey);

            Click(showcase.attackButton);
            Assert.True(shown.GetComponentInChildren<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Attack"));
            Click(showcase.rotateToggle);
            Click(showcase.eyesToggles[EyeAnimationType.Smile]);
            Click(showcase.voiceToggles[VoiceType.Win]);
            // Thirty frames give the rotation time to turn and the eyes and the voice time to
            // start.
            EngineLoop.RunFrames(30);
            Assert.True(shown.transform.Find("Body/Eyes/Smile").gameObject.activeSelf);
            var voice = SoundManager.Instance.GetVoicePlayer(UnitType.GreenItako).GetSource();
            Assert.True(voice.isPlaying);
            Assert.StartsWith("Win", voice.clip.name);
            Assert.NotEqual(0f, showcase.unitParent.transform.eulerAngles.y);

            // A second click switches the rotation off again.
            Click(showcase.rotateToggle);
            // The angle is read after the toggle is switched off, so any change over the next 30
            // frames would mean rotation is still running.
            var stopped = showcase.unitParent.transform.eulerAngles.y;
            EngineLoop.RunFrames(30);
            Assert.Equal(stopped, showcase.unitParent.transform.eulerAngles.y);
        }
    }
}
