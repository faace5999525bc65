/*
 * Plays the ending sequence and then returns to the title scene on a key press. With the
 * early-access flag set, it only shows a dialog. Otherwise it plays the ending music, spawns the
 * ending view under a letterboxed canvas, and fades a black overlay out; on a key press it fades
 * the overlay back in before loading. Local flags stop a held key from starting more than one
 * load.
 */
using System;
using System.Linq;
using DG.Tweening;
using DalriVia.View;
using MelroBex.View;
using Sirenix.OdinInspector;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;
using UniRx;

public class EndingController : SerializedMonoBehaviour
{
	private float initialZ = 50f;

	void Start()
	{
		// Resets the time scale to 1 so the DOTween fades, which use scaled time by default, run
		// at normal speed.
		Time.timeScale = 1f;
		if (SingletonMonoBehaviour<RepositoryHolder>.Instance.gameDataManager.IsEaryAccess)
		{
			Instantiate(Resources.Load("Prefab/2nd/Ending/EndingEarlyAccessDialog"));
			Observable.Timer(TimeSpan.FromSeconds(5d))
				.Subscribe(_ =>
				{
					var isNotLoading = true;
					Observable.EveryUpdate()
						.Where(_2 => Input.anyKey && isNotLoading)
						.Subscribe(_2 =>
						{
							isNotLoading = false;
							var dataLoader = new SceneLoaderByLevelData();
							var gameMode = GameMode.Title;
							var levelData = new LevelData
							{
								gameMode = gameMode
							};
							var vo = GameModeVOCreator.Create(gameMode, 0);

							dataLoader.LoadScene(levelData, vo);
						})
						.AddTo(this);
				})
				.AddTo(this);
			return;
		}

		SingletonMonoBehaviour<SoundManager>.Instance.Play(BGM.Ending);
		Instantiate(Resources.Load("Prefab/2nd/Ending/EndingView"));
		var cameraView = FindObjectOfType<CameraView>();
		var temp = cameraView.transform.position;
		temp.z = initialZ;
		cameraView.transform.position = temp;

		var canvas = Instantiate(SingletonMonoBehaviour<ScriptableObjectHolder>.Instance.canvasSO.Get(CanvasType.LetterBox));
		canvas.GetComponentsInChildren<DeprecatedShowableViewModel>()
			.ToList()
			.ForEach(b =>
			{
				b.IsShown.Value = true;
			});
		// The 5000×5000 black image covers the screen; its alpha starts at 1 and fades to 0 over 2
		// seconds after a 1-second delay.
		var blackImage = new GameObject("Black").AddComponent<Image>();
		blackImage.rectTransform.sizeDelta = Vector2.one * 5000;
		blackImage.transform.SetParent(canvas.transform);
		blackImage.color = new Color(0f, 0f, 0f, 1f);
		Color c = blackImage.color;
		DOTween.To(() => c.a, a =>
			{
				c.a = a;
			blackImage.color = c;
			}, 0, 2)
			.SetDelay(1f);


		var isLoading = false;
		Observable.Timer(TimeSpan.FromSeconds(5d))
		.Subscribe(_ =>
		{
			// EveryUpdate emits a count that starts at 0 and rises each frame, so keys are ignored
			// until more than 2200 frames after the 5-second timer, about 37 extra seconds at 60
			// fps.
			Observable.EveryUpdate()
			.Where(i2 => i2 > 2000 + 200)
			.Subscribe(_2 =>
			{
				if (Input.anyKey && !isLoading)
				{
					isLoading = true;
					// Reads the shared c, so the fade-in starts from whatever alpha the fade-out
					// reached.
					DOTween.To(() => c.a, a =>
					{
						c.a = a;
						blackImage.color = c;
					}, 1, 2)
						.SetDelay(.5f)
						.OnComplete(() =>
						{
							var dataLoader = new SceneLoaderByLevelData();
							var gameMode = GameMode.Title;
							var levelData = new LevelData
							{
								gameMode = gameMode
							};
							var vo = GameModeVOCreator.Create(gameMode, 0);

							dataLoader.LoadScene(levelData, vo);
						});
				}
			})
			.AddTo(this);
		}).AddTo(this);
	}

}
