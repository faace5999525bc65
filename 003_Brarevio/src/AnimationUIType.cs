/// <summary>
/// UI animation choice: none, or a scale animation.
/// </summary>
public enum AnimationUIType {
    None,
    Scale,
}
