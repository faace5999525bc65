/*
 * On click, clears the listed workshop items and asks the Steam workshop browser to load them
 * again.
 */
using System.Linq;
using DalriVia.View;
using LapinerTools.Steam.UI;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(DeprecatedGraphicViewModel))]
public class OnClickedReloadWorkshopItemsComponent : MonoBehaviour
{
   [SerializeField] private SteamWorkshopUIBrowse browse;
   [SerializeField] private Transform itemsParent;

   private DeprecatedGraphicViewModel model;
    void Start()
    {
        model = GetComponent<DeprecatedGraphicViewModel>();

        model.GetFlagOrInitialize(GraphicViewState.MouseClicked)
            .Where(b => b)
            .Subscribe(_ =>
            {
              // Every child of itemsParent is destroyed first so old entries do not remain beside
              // the reloaded ones; Destroy takes effect at frame end.
              foreach (Transform child in itemsParent)
              {
                 Destroy(child.gameObject);
              }
              browse.LoadItems(1);

            })
            .AddTo(this);
    }


    private void Update()
    {
        
    }
}
