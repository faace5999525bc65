/// <summary>
/// Callback used for a confirm button.
/// </summary>
public delegate void ConfirmButtonDelegate();
