/*
 * Saves a 512×512 screenshot as icon.png in the given level folder, creating the folder if needed,
 * and completes when the screenshot callback fires. If asked, it then loads the saved file back as
 * a Sprite; otherwise it returns null.
 */
using Brarevio.LevelEdit;
using Sirenix.OdinInspector;
using System.IO;
using UnityEngine;
using UniRx;
using System;
using UnityEngine.UI;
using Brarevio.Framework;
using DG.Tweening;
using UniRx.Async;

namespace MelroBex.LocalWorkshop
{
    public static class TakeWorkshopItemScreenshotUseCase 
    {
        public async static UniTask<Sprite> Execute(string itemDir, bool isReturnSprite = false)
        {
            var directory = new DirectoryInfo(itemDir);
            if (!directory.Exists)
            {
                directory.Create();
            }
            string iconDir = itemDir + "/icon.png";

            // スクリーンショットを撮って保存する時点で完了通知をだすフラグ
            BoolReactiveProperty flag = new BoolReactiveProperty();

            MyUtility.TakeScreenshot(iconDir, new Vector2(512, 512),
            () =>
            {
                flag.Value = true;
            });

            // TakeScreenshot完了通知を待つ
            await flag.Where(b => b).First().GetAwaiter();

            // The sprite is read from the file just written, so it shows what was actually saved.
            return isReturnSprite ? MyUtility.SpriteFromFile(iconDir) : null;
        }
    }
}
