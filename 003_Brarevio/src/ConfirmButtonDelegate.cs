/// <summary>
/// Callback used for a confirm button. The type name is spelled as shown.
/// </summary>
public delegate void ConfirmButtomDelegate();
