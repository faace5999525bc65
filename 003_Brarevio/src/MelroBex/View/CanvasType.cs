namespace MelroBex.View
{
    /// <summary>
    /// Canvas prefab keys; ShowLetterBoxUseCase passes LetterBox to look its canvas up.
    /// </summary>
    public enum CanvasType
    {
        Black,
        Overlay,
        LetterBox,
        LevelSelectView,
        DialogView,
        ImageDialogView,
        TwoTextDialogView,
    }
}
