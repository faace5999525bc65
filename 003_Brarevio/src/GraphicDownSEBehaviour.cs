/*
 * Plays the chosen sound effect, Enter by default, when the graphic is pressed.
 */
using UnityEngine;

public class GraphicDownSEBehaviour : GraphicDownBehaviour {

    [SerializeField] private SE se = SE.Enter;
    protected override void OnDowned()
    {
        SingletonMonoBehaviour<SoundManager>.Instance.Play(se);
    }
}
