/*
 * Lazily creates a shared GameObject for AddTo subscriptions; as an ordinary scene object it is
 * destroyed on scene change, disposing them, and Unity's null check then makes the getter build a
 * new one.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Brarevio.Framework
{
    // 現在読み込まれているゲームシーンのゲームオブジェクト
    // セットに登録するとシーンの切り替えと同時に終了処理を行う
    public static class CurrentSceneObserver
    {
        private static GameObject observer;
        public static GameObject Observer
        {
            get
            {
                if (observer == null)
                {
                    observer = new GameObject("CurrentSceneObserver");
                }
                return observer;
            }
        }
    }
}
