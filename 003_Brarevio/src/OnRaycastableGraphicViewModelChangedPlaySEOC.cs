/*
 * Plays a sound effect whenever one of the configured view states turns true on the graphic's view
 * model. The state-to-sound map is edited in the inspector through Odin serialization.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DalriVia.View;
using Sirenix.OdinInspector;
using UniRx;
using UnityEngine;
using Random = UnityEngine.Random;

[RequireComponent(typeof(DeprecatedGraphicViewModel))]
public class OnRaycastableGraphicViewModelChangedPlaySEOC : SerializedMonoBehaviour {
	[SerializeField]
	private Dictionary<GraphicViewState, SE> ses = new Dictionary<GraphicViewState, SE>();
	
	
	private DeprecatedGraphicViewModel model;

	private void Start() {
		model = GetComponent<DeprecatedGraphicViewModel>();

		ses.ToList().ForEach(kvp => {
			
			model.GetFlagOrInitialize(kvp.Key)
			
				.Where(b => b)
				
				.Subscribe(_ => {
					// Plays again each time the stream yields true for this state.
					SingletonMonoBehaviour<SoundManager>.Instance.Play(kvp.Value);
				}).AddTo(this);
		});

	}
}
