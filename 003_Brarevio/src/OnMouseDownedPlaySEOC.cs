/*
 * Plays the chosen sound effect whenever the MouseDowned flag of the required view model on this
 * object becomes true; false values are ignored.
 */
using DalriVia.View;
using UniRx;
using UnityEngine;

[RequireComponent(typeof(DeprecatedGraphicViewModel))]
public class OnMouseDownedPlaySEOC : MonoBehaviour {

	[SerializeField] private SE se;
	private DeprecatedGraphicViewModel model;
	// Use this for initialization
	void Start () {
		model = GetComponent<DeprecatedGraphicViewModel>();
		
		model.GetFlagOrInitialize(GraphicViewState.MouseDowned)
			.Where(b => b)
			.Subscribe(_ =>
			{
				SingletonMonoBehaviour<SoundManager>.Instance.Play(se);
			})
			.AddTo(this);
	}
	
}
