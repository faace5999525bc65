/*
 * Plays the inspector-chosen sound effect through the AudioManager SE player on Execute.
 */
using UnityEngine;
using Brarevio.Framework;
using UnityEngine.EventSystems;
using UniRx;

namespace Brarevio.Example
{
    // interactableに登録して使ってください
    public class ExamplePlaySEBehaviour : MonoBehaviour, IExecutableBehaviour
    {
        [SerializeField]
        private SE se;

        public void Execute()
        {
            // The enum cast keeps the numeric value, so each SE member must share its number with
            // the intended AudioSE member.
            SingletonMonoBehaviour<AudioManager>
                .Instance
                .sePlayer
                .Play((AudioSE) se);
        }
    }
}
