/// <summary>
/// UI element that can be initialized and given a text label.
/// </summary>
public interface IGeneratableUI
{
    void Initialize();
    void SetLabel(string label);
}
