/*
 * CreateButton instantiates the text-button prefab through PrefabHolder and passes the given
 * string to SetTextAndTranslationKey on the first TextViewModel in its children. It then returns
 * the new instance.
 */
using MelroBex;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class TextButtonView : MonoBehaviour
{
    public Graphic hitbox;
    public TextMeshProUGUI text;
    
    public static TextButtonView CreateButton(string text) {
        
        var buttonPrefab = SingletonMonoBehaviour<PrefabHolder>.Instance.Instantiate<TextButtonView>(MyPrefabType.TextButtonView);

        buttonPrefab.GetComponentInChildren<DalriVia.TextViewModel>().SetTextAndTranslationKey(text);
        
        return buttonPrefab;


    }
}
