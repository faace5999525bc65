/*
 * A singleton panel around the Workshop browser that turns a played item into a level load. On
 * Awake it registers the play handler and records the panel's resting position. It also hides the
 * panel on a left click of its image and logs child-count changes under elementParent. Show slides
 * the panel in from the right, and Hide parks it far off screen.
 */
using UnityEngine;
using LapinerTools.Steam;
using LapinerTools.Steam.UI;
using LapinerTools.uMyGUI;
using System.Linq;
using System.IO;
using LapinerTools.Steam.Data;
using LapinerTools.Common;
using UniRx.Triggers;
using UnityEngine.UI;
using UniRx;
using UnityEngine.EventSystems;
using DG.Tweening;

public class MySingletonSteamWorkshopBrowse : SingletonMonoBehaviour<MySingletonSteamWorkshopBrowse>
{
    [SerializeField]
    private Transform child;

    [SerializeField]
    private Image image;
    [SerializeField]
    private Transform elementParent;

    void Awake()
    {
        base.Awake();
        SteamWorkshopMain.Instance.IsDebugLogEnabled = true;

        // Returning here also skips recording initialPosition and every subscription below.
        if (SteamWorkshopUIBrowse.Instance == null)
        {
            const string message = "SteamWorkshopBrowseExampleStatic: you have no SteamWorkshopUIBrowse in this scene! Please drag an drop the 'SteamWorkshopItemBrowser' prefab from 'LapinerTools/Steam/Workshop' into your Canvas object!";
            Debug.LogError(message);
            ((uMyGUI_PopupText)uMyGUI_PopupManager.Instance.ShowPopup("text")).SetText("Error", message);
            return;
        }

        SteamWorkshopUIBrowse.Instance.OnPlayButtonClick += (WorkshopItemEventArgs p_itemArgs) =>
        {
            string text = "\n";
            try
            {
                var loader = new LevelDataFileLoader();
                var data = loader.Load(p_itemArgs.Item.InstalledLocalFolder);

                // Downloaded editor levels are remapped to LevelEditChallenge before the mode
                // object is created, so the VO matches the remapped mode.
                if (data.gameMode == GameMode.LevelEditor)
                {
                    data.gameMode = GameMode.LevelEditChallenge;
                }

                var vo = GameModeVOCreator.Create(data.gameMode);

                if (data.IsValid())
                {
                    Hide();

                    var sceneLoader = new SceneLoaderByLevelData();
                    sceneLoader.LoadScene(data, vo, 0.5f);
                }
                else
                {
                    SoundManager.Instance.Play(SE.Cancel);
                }
            }
            catch (System.Exception e)
            {
                text += "not found!";
                Debug.LogError(e);
                ((uMyGUI_PopupText)uMyGUI_PopupManager.Instance.ShowPopup("text")).SetText("Error", p_itemArgs.Item.Name + text);
            }

        };

        initialPosition = child.position;

        image.OnPointerClickAsObservable()
            .Where(_ => Input.GetMouseButtonUp(0))
            .Subscribe(_ =>
            {
                Hide();
            }).AddTo(this);

        elementParent.ObserveEveryValueChanged(t => t.childCount).Subscribe(c => {
            Debug.Log("CountChanged " + c);
        }).AddTo(this);
    }

    public void Show()
    {
        // Completing any running tween first stops an earlier slide from overwriting the new start
        // position. Example: with initialPosition at x 100, the panel starts at x 2100 and slides
        // back over 0.5 seconds.
        child.DOKill(true);
        child.position = initialPosition + Vector3.right * 2000;
        child.DOMove(initialPosition, 0.5f).OnComplete(() => { child.position = initialPosition; });
    }

    public void Hide()
    {
        child.DOKill(true);
        // The panel stays active; it is moved to 10000 on x, and its y and z become 0.
        child.position = Vector3.right * 10000;
    }

    private Vector3 initialPosition;
}
