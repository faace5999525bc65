/*
 * Holds the voxel editor's UI references assigned in the Inspector, grouped by menu, unit type,
 * animation, edit type, part, colours and light, for the use-case classes to wire up. Each
 * selector group has a minus button, a text label and a plus button.
 */
using Sirenix.OdinInspector;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class VEView : SerializedMonoBehaviour
{
    // MenueType
    public AnimationTextView modeText;
    public AnimationUIView toMainModeButton;
    public AnimationUIView toPartModeButton;
    /// <summary>
    /// One root object per menu type, set in the Inspector through Odin's serialized dictionary
    /// support.
    /// </summary>
    public Dictionary<VEViewMenuType, GameObject> menues;

    // UnitType
    public AnimationUIView unitTypeMinusButton;
    public AnimationTextView unitTypeText;
    public AnimationUIView unitTypePlusButton;

    // AnimationType
    public AnimationUIView animationMinusButton;
    public AnimationTextView animationText;
    public AnimationUIView animationPlusButton;
    public AnimationUIView animationPlayButton;

    // EditType
    public AnimationUIView editTypeMinusButton;
    public AnimationTextView editTypeText;
    public AnimationUIView editTypePlusButton;

    // Part
    public AnimationUIView partMinusButton;
    public AnimationTextView partText;
    public AnimationUIView partPlusButton;

    // Colors
    public List<AnimationUIView> colorPaletteViews;
    public Slider hueSlider;
    public Slider saturationSlider;
    public Slider valueSlider;

    // Light
    public Transform lightTransform;
    public Slider lightAngleSlider;
}
