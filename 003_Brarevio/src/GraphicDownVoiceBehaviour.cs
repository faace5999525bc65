/*
 * Plays the chosen voice line, Attack by default, from the BlueKiritan voice player when the
 * graphic is pressed.
 */
using UnityEngine;

public class GraphicDownVoiceBehaviour : GraphicDownBehaviour {

    [SerializeField] private VoiceType se = VoiceType.Attack;
    protected override void OnDowned()
    {
        SingletonMonoBehaviour<SoundManager>.Instance.GetVoicePlayer(UnitType.BlueKiritan).Play(se);
    }
}
