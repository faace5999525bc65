/*
 * Rebuilds the level list from disk. First every entry is removed, and each removal lets the
 * controller's remove observer destroy that view. Then each subfolder of baseDir is loaded as
 * level data and added under its folder name with a null view. The controller's add observer turns
 * each null into a real view.
 */
using Brarevio.LevelEdit;
using Sirenix.OdinInspector;
using System.IO;
using UnityEngine;
using UniRx;
using System.Collections.Generic;
using UnityEngine.UI;
using Brarevio.Framework;
using DG.Tweening;
using LapinerTools.Steam.Data;
using System.Linq;

namespace MelroBex.LocalWorkshop
{
    class UpdateWorkshopItemNodesUseCase
    {
        // 現在のワークショップディレクトリにあるアイテムをロードしてワークショップアイテムノードのディクショナリを更新して
        internal static void Execute(string baseDir,
            ReactiveDictionary<WorkshopLevelItemVO, WorkshopLevelItemView> workshopItems)
        {
            // 更新前にもとのノードを全部削除する
            workshopItems.ToList().ForEach(kvp =>
            {
                // The entries are copied with ToList first, because removing from the dictionary
                // while enumerating it would throw.
                workshopItems.Remove(kvp.Key);
            });

            // ディレクトリを列挙してワークショップアイテムのディクショナリのキーにセットする
            Directory.GetDirectories(baseDir, "*").ToList().ForEach(d =>
            {
                // Every subfolder is loaded and listed, and its folder name becomes the level name
                // used for selection, delete and upload.
                var levelData = new LevelDataFileLoader().Load(d);
                var voKey = new WorkshopLevelItemVO()
                {
                    name = Path.GetFileName(d),
                    levelData = levelData,
                };
                workshopItems.Add(voKey, null);
            });

        }
    }
}
