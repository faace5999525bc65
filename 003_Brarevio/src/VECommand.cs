/// <summary>
/// Undoable edit step: Do applies the change and Undo reverts it.
/// </summary>
public abstract class VECommand
{
    public abstract void Undo();

    public abstract void Do();
}
