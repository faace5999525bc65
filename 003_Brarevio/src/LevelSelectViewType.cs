/// <summary>
/// Parts of the extra dialog on the level select view: the dialog, its buttons and the button
/// parent.
/// </summary>
public enum LevelSelectViewType
{
    ExtraDialog,
    ExtraDialogOpenButton,
    ExtraDialogCloseButton,
    ExtraDialogButtonParent,
    ExtraDialogOriginalLevelButton,  
}
