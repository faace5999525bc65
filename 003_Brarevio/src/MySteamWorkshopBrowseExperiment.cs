/*
 * Finds the custom Workshop browse view, initializes it and drives its LateUpdateFunction once per
 * frame through a LateUpdate stream. Each frame it also logs whether the browse UI singleton is
 * still missing.
 */
using UnityEngine;

using System.Runtime.InteropServices;

using Steamworks;
using UniRx;
using System;
using UniRx.Async;
using LapinerTools.Steam.UI;
using LapinerTools.Steam.Data;
using LapinerTools.uMyGUI;
using LapinerTools.Common;

public class MySteamWorkshopBrowseExperiment : MonoBehaviour
{
    private void Start()
    {
        var ui = FindObjectOfType<MySteamWorkshopUIBrowseView>();
        ui.Initialize();

        Observable.EveryLateUpdate()
            .Subscribe(_ =>
            {
                ui.LateUpdateFunction();
            })
            .AddTo(this);
        Observable.EveryUpdate()
            .Subscribe(_ =>
            {
                Debug.Log(SteamWorkshopUIBrowse.Instance == null);
            })
            .AddTo(this);
    }

    private void Update()
    {

    }
}
