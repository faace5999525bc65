/// <summary>
/// Undoable command that can undo and redo, with flags for whether an undo or a redo repeats.
/// </summary>
public interface ICommand
{
    void Undo();
    void Redo();
    void SetRepeatUndo(bool isRepeatUndo);
    void SetRepeatRedo(bool isRepeatRedo);
    bool IsRepeatUndo();
    bool IsRepeatRedo();
}
