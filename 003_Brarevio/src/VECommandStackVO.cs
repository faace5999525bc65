/*
 * Keeps the undo/redo history as two reactive lists, with the last item of each as its top.
 * Register runs a new command and empties the redo list. Undo and Redo move the top command to the
 * other list and run its Undo or Do, logging when the source list is empty.
 */
using UniRx;
using UnityEngine;
using System.Linq;

public class VECommandStackVO
{
    public ReactiveCollection<VECommand> undoStack = new ReactiveCollection<VECommand>();
    public ReactiveCollection<VECommand> redoStack = new ReactiveCollection<VECommand>();

    public void Register(VECommand command)
    {
        undoStack.Add(command);
        command.Do();
        ClearRedoStack();
    }

    public void Undo()
    {
        //commandがある時だけ実行する
        if (0 < undoStack.Count)
        {
            var command = undoStack.Last();
            undoStack.Remove(command);
            redoStack.Add(command);

            command.Undo();
        }
        else
        {
            Debug.Log("NoUndoCommand");
        }
    }

    public void Redo()
    {
        //commandがある時だけ実行する
        if (0 < redoStack.Count)
        {
            var command = redoStack.Last();
            redoStack.Remove(command);
            undoStack.Add(command);

            command.Do();
        }
        else
        {
            Debug.Log("NoRedoCommand");
        }
    }

    private void ClearRedoStack()
    {
        int count = redoStack.Count;
        for (int i = 0; i < count; i++)
        {
            // Removing from the front one at a time raises one remove notification per command for
            // observers.
            redoStack.RemoveAt(0);
        }
    }
}
