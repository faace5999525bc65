/*
 * Undo/redo history: Undo moves the top command from undoStack to redoStack, and Redo moves it
 * back. A command reporting IsRepeatUndo or IsRepeatRedo makes the call recurse, so linked
 * commands move as one group.
 */
using System;
using UnityEngine;

public class CommandStackVO : IVO
{
    public CommandStack undoStack = new CommandStack();
    public CommandStack redoStack = new CommandStack();

    public void Register(ICommand command)
    {
        undoStack.Push(command);
        redoStack.DeregisterAll();
    }

    public bool Redo()
    {
        if (0 < redoStack.GetReactiveCollection().Count)
        {
            var command = redoStack.Pop();
            undoStack.Push(command);
            // The result of the recursive call is ignored, so true is returned even if the stack
            // ran out during the repeat.
            if(command.IsRepeatRedo())
            {
                Redo();
            }
            return true;
        }
        else
        {
            return false;
        }
    }

    public bool Undo()
    {
        if (0 < undoStack.GetReactiveCollection().Count)
        {
            var command = undoStack.Pop();
            Debug.Log("Undo: " + command.GetType());
            redoStack.Push(command);
            if(command.IsRepeatUndo())
            {
                Undo();
            }
            return true;
        }
        else
        {
            return false;   
        }
    }
}
