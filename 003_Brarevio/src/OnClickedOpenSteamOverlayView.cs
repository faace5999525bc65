/*
 * Opens the Steam overlay's web browser at the url field when the graphic's MouseClicked flag
 * turns true.
 */
using DalriVia.View;
using Steamworks;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(DeprecatedGraphicViewModel))]
public class OnClickedOpenSteamOverlayView : MonoBehaviour
{
	[SerializeField] private string url = "https://steamcommunity.com/app/<APP_ID>/workshop/";
    private DeprecatedGraphicViewModel model;

    void Start()
    {
        model = GetComponent<DeprecatedGraphicViewModel>();

        // Only true values pass, so the flag resetting to false opens nothing.
        model.GetFlagOrInitialize(GraphicViewState.MouseClicked)
            .Where(b => b)
            .Subscribe(_ =>
            {
                SteamFriends.ActivateGameOverlayToWebPage(url);
            })
            .AddTo(this);
    }
}
