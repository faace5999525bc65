/*
 * Creates labelled controls at run time and stacks them on the child Canvas that Awake finds, so
 * Awake must run before Generate. Each Generate call makes a new GameObject, adds and initializes
 * a button or slider component, records it in a list and places it by its list index, so controls
 * line up in creation order.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using System;

public class GeneratableUICanvas : MonoBehaviour
{
    public Canvas canvas;
    public Vector2 distance;
    public Vector2 offset;
    /// <summary>
    /// Every generated control in creation order; a control's index here sets its position.
    /// </summary>
    List<IGeneratableUI> uis = new List<IGeneratableUI>();
    private void Awake()
    {
        canvas = this.GetComponentInChildren<Canvas>();
    }

    public IGeneratableUI Generate(ObservableUIType uiType)
    {
        IGeneratableUI ui = null;
        var uiObject = new GameObject("GeneratedUI");

        switch (uiType)
        {
            case ObservableUIType.Button:
                ui = uiObject.AddComponent<GeneratableButton>();
                ui.Initialize();
                break;
            case ObservableUIType.IntSlider:
                ui = uiObject.AddComponent<GeneratableSlider>();
                ui.Initialize();
                ((GeneratableSlider)ui).slider.wholeNumbers = true;
                ((GeneratableSlider)ui).ObserveFloat();
                break;
            case ObservableUIType.FloatSlider:
                // Initialize turned whole numbers on, so this case switches them off to let
                // ObserveFloat keep two decimals.
                ui = uiObject.AddComponent<GeneratableSlider>();
                ui.Initialize();
                ((GeneratableSlider)ui).slider.wholeNumbers = false;
                ((GeneratableSlider)ui).ObserveFloat();
                break;
            default:
                // An unknown type returns null, leaving the new GameObject unlisted and
                // unparented.
                Debug.LogWarning("Unexpected Case");
                break;
        }
        if (ui != null)
        {
            uis.Add(ui);
            var index = uis.IndexOf(ui);
            uiObject.transform.SetParent(canvas.transform);
            // World position from index, e.g. offset (10, 20), distance (0, -30) and index 2 give
            // (10, -40).
            uiObject.transform.position = offset + (distance * (float)index);
        }
        

        return ui;
    }

    public GeneratableSlider Generate<T>() where T : Enum
    {
        var uiObject = new GameObject("GeneratedUI");

        var ui = uiObject.AddComponent<GeneratableSlider>();
        ui.Initialize();
        ui.slider.wholeNumbers = true;
        ui.ObserveEnum<T>();

        uis.Add(ui);
        var index = uis.IndexOf(ui);
        uiObject.transform.SetParent(canvas.transform);
        uiObject.transform.position = offset + (distance * (float)index);

        return ui;
    }

}
