/*
 * Plays the chosen sound effect each time the MouseOvered flag of the required view model on this
 * object becomes true.
 */
using DalriVia.View;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(DeprecatedGraphicViewModel))]
public class OnMouseOveredPlaySEOC : MonoBehaviour {

    [SerializeField] private SE se;
    private DeprecatedGraphicViewModel model;
    // Use this for initialization
    void Start () {
        model = GetComponent<DeprecatedGraphicViewModel>();

        // Because only true passes, leaving the graphic plays nothing.
        model.GetFlagOrInitialize(GraphicViewState.MouseOvered)
            .Where(b => b)
            .Subscribe(_ =>
            {
                SingletonMonoBehaviour<SoundManager>.Instance.Play(se);
            })
            .AddTo(this);
    }
	
}
