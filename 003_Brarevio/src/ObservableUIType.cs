/// <summary>
/// Kinds of observable UI control: button, float slider and int slider.
/// </summary>
public enum ObservableUIType
{
    Button,
    FloatSlider,
    IntSlider,
}
