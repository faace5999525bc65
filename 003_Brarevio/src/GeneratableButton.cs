/*
 * Creates a button from the shared prefab holder at this object's origin and lifts the first Text
 * found beneath this object up to a direct child. Initialize must run before SetLabel, which
 * writes the label through that Text.
 */
using UnityEngine;
using UnityEngine.UI;

public class GeneratableButton : MonoBehaviour, IGeneratableUI
{
    public Button button;
    protected Text text;
    protected string label = "";

    public void Initialize()
    {
        button = SingletonMonoBehaviour<PrefabHolder>.Instance.Instantiate<Button>(MyPrefabType.GeneratableButton);
        button.transform.SetParent(this.transform);
        button.transform.localPosition = Vector3.zero;
        text = this.GetComponentInChildren<Text>();
        text.gameObject.transform.SetParent(this.transform);
    }

    public void SetLabel(string label)
    {
        this.label = label;
        this.text.text = label;
    }
}
