/// <summary>
/// Graphics quality levels: low, normal and high.
/// </summary>
public enum GraphicsQualityMode {
    Low, Normal, High
}
