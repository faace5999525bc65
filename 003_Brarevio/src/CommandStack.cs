using UniRx;

/// <summary>
/// A stack of commands, watched by CommandsObserver to run and revert them.
/// </summary>
public class CommandStack : AbstractReactiveStack<ICommand>
{
    private ReactiveCollection<ICommand> commands = new ReactiveCollection<ICommand>();

    public override ReactiveCollection<ICommand> GetReactiveCollection()
    {
        return commands;
    }
}
