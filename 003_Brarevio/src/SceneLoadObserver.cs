/*
 * Loads a scene asynchronously and runs a callback once the load finishes and an optional delay in
 * seconds has passed. A static isLoading flag blocks overlapping loads across all instances. A
 * DontDestroyOnLoad GameObject owns the subscriptions so they survive the scene change, and it is
 * destroyed right after the callback.
 */
using System;

using UnityEngine;
using UnityEngine.SceneManagement;
using UniRx;


public class SceneLoadObserver {

	private static bool isLoading = false;
	public void LoadSceneAsyncAsObservable(string scene, Action sceneLoadObserverDelegate, float delay=0){
		// A request made during a load is dropped, not queued.
		if (isLoading) {
			Debug.Log ("Scene is loading. cancelled new scene loading.");
			return;
		}
		isLoading = true;
		GameObject observer = new GameObject("SceneLoadObserver");
		GameObject.DontDestroyOnLoad (observer);
		SceneManager.LoadSceneAsync (scene).AsObservable ().Subscribe (s => {
			Observable.Timer (TimeSpan.FromSeconds (delay)).First ().Subscribe (s2 => {
				InvokeAndDestroy(sceneLoadObserverDelegate, observer);
				isLoading = false;
				}).AddTo(observer); 
		}).AddTo(observer);
	}

	private void InvokeAndDestroy(Action sceneLoadObserverDelegate, GameObject observer){
		sceneLoadObserverDelegate ();
		GameObject.Destroy (observer);
	}

}
