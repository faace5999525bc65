/*
 * Clones the item view template for one workshop item, activates and parents it, and fills its
 * label and icon from the item's folder under baseDir.
 */
using UnityEngine;
using System.IO;

namespace MelroBex.LocalWorkshop
{
    internal class InstantiateWorkshopItemViewUseCase
    {
        internal static WorkshopLevelItemView InstantiateView(WorkshopLevelItemVO vo, WorkshopLevelItemView itemViewOriginal, Transform nodesParent, string baseDir)
        {
            var view = GameObject.Instantiate(itemViewOriginal);
            view.gameObject.SetActive(true);
            view.transform.SetParent(nodesParent);
            view.transform.localScale = Vector3.one;
            // Only the last path segment is shown, so a name of a/b shows b.
            view.text.text = Path.GetFileName(vo.name);
            view.image.sprite = MyUtility.SpriteFromFile(baseDir + "/" + vo.name + "/icon.png");
            return view;
        }
    }
}
