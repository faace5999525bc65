/// <summary>
/// Eye animations: blinking twice, closing, smiling and two half variants.
/// </summary>
public enum EyeAnimationType {
    BlinkTwice,
    Close,
    Smile,
    HalfOut,
    HalfBoth,
}
