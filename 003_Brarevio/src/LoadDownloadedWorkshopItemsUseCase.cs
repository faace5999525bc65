/*
 * Declares a static Execute entry point whose body performs no work.
 */
using UnityEngine;
using Steamworks;
using UniRx;
using UniRx.Async;
using LapinerTools.Steam;
using LapinerTools.Steam.UI;

class LoadDownloadedWorkshopItemsUseCase
{
    internal static void Execute()
    {
    }
}
