/// <summary>
/// Tween kinds: focus zoom, menu shake and switch, terrain placement, endless rotation, zoom in and
/// character jump.
/// </summary>
public enum TweenType {
    FocusZoom, ShakeMenuLeft, SwitchMenuIn, PlaceTerrain, RotateEndless, ZoomIn, CharacterJump,
}
