/*
 * Defines three enums for the example: twenty numbered sound entries, the extra prefab kinds (two
 * camera views and an event system), and the view types from a simple button up to a full level
 * view.
 */
using UnityEngine;

namespace Brarevio.Example
{
    public enum SE
    {
        Sound0,
        Sound1,
        Sound2,
        Sound3,
        Sound4,
        Sound5,
        Sound6,
        Sound7,
        Sound8,
        Sound9,
        Sound10,
        Sound11,
        Sound12,
        Sound13,
        Sound14,
        Sound15,
        Sound16,
        Sound17,
        Sound18,
        Sound19,
    }

    public enum MiscPrefabType
    {
        Camera3DView,
        Camera2DView,
        EventSystem
    }

    public enum ViewType
    {
        SimpleButton,
        SplashView,
        TitleView,
        LevelSelectView,
        LevelView
        
    }
}
