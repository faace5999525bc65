/// <summary>
/// Tween animations: two spawn variants and a kill.
/// </summary>
public enum AnimationTweenType {
    Spawn1,
    Spawn2,
    Kill,
}
