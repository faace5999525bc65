/*
 * Captures one screenshot per child. After removing every DOTweenAnimation in the scene, it shows
 * each child alone and writes the screen as numbered PNGs (0.png, 1.png, …) to the parent of
 * Application.dataPath.
 */
using System.IO;
using System.Linq;
using DG.Tweening;
using UniRx;
using UniRx.Async;
using UnityEngine;

public class SteamAchievementIconController : MonoBehaviour
{
	
	async void Start () {
		FindObjectsOfType<DOTweenAnimation>()
			.ToList()
			.ForEach(a => Destroy(a));
		
		var count = 0;
		foreach (Transform child in transform)
		{
			await UniTask.DelayFrame(2);
			foreach (var q in transform) {
				((Transform) q).gameObject.SetActive(false);
			}

			child.gameObject.SetActive(true);

			// Capturing at end of frame lets ReadPixels read the finished frame with only this
			// child shown.
			Observable.EveryEndOfFrame()
				.Take(1)
				.Subscribe(_ =>
				{
					var tex = new Texture2D(Screen.width, Screen.height);
					tex.ReadPixels(new Rect (0,0,Screen.width,Screen.height),0,0);
					tex.Apply();

					var bytes = tex.EncodeToPNG();
					Destroy(tex);
					File.WriteAllBytes(Application.dataPath + "/../" + count++ + ".png", bytes);
				})
				
				.AddTo(this);
		}

	}
}
