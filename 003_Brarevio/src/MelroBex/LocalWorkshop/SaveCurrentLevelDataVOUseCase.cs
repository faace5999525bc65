/*
 * Writes a level to disk under baseDir/name: converts the editor data, makes the folders, starts a
 * 512×512 icon screenshot into icon.png, writes the level file and then waits for the screenshot
 * callback. An empty name is stored as "NoName". The level file is written while the screenshot is
 * still pending, and the task only completes once both are done.
 */
using Brarevio.LevelEdit;
using Sirenix.OdinInspector;
using System.IO;
using UnityEngine;
using UniRx;
using System;
using Brarevio;
using UnityEngine.UI;
using Brarevio.Framework;
using DG.Tweening;
using UniRx.Async;

namespace MelroBex.LocalWorkshop
{
    class SaveCurrentLevelDataVOUseCase
    {

        // LevelDataVOをLevelDataに変換して
        internal static async UniTask Execute(LevelDataVO levelDataVO, string baseDir, string name)
        {
            var levelData = LevelData.FromLevelDataVO(levelDataVO);
            if (name.Length == 0)
            {
                name = "NoName";
            }

            var directory = new DirectoryInfo(baseDir);
            if (!directory.Exists)
            {
                directory.Create();
            }

            // Creating the level folder before the screenshot and the file write gives both a
            // place to write to.
            var subDir = new DirectoryInfo(baseDir + "/" + name);
            if (!subDir.Exists)
            {
                subDir.Create();
            }

            // スクリーンショットを撮って保存する時点で完了通知をだすフラグ
            BoolReactiveProperty flag = new BoolReactiveProperty();

            // The callback only sets the flag, and the await at the end turns that callback into
            // task completion.
            MyUtility.TakeScreenshot(baseDir + "/" + name + "/icon.png", new Vector2(512, 512),
            () =>
            {
                flag.Value = true;
            });
            
            // レベルデータをファイルに保存する
            new LevelDataFileLoader().Save(baseDir + "/" + name, levelData);

            // TakeScreenshot完了通知を待つ
            await flag.Where(b => b).First().GetAwaiter();
            // デバッグ通知
            Debug.Log("セーブしたよ");
        }


    }
}
