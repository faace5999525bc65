using UnityEngine;

/// <summary>
/// ICommand whose Redo and Undo just call delegates assigned by the creator. It carries the health
/// value passed at construction and a wave-number flag for that code to read.
/// </summary>
public class WaveCommand : ICommand {

	public RedoDelegate redo;
	public UndoDelegate undo;

	public delegate void RedoDelegate();
	public delegate void UndoDelegate();

	public int health = 0;
	bool isRepeatUndo = false;
	bool isRepeatRedo = false;

	public bool hasWaveNumberGain = false;

	public WaveCommand(int lastHealth){
		health = lastHealth;
	}

	public void Redo(){
		// redo and undo must be assigned first, or these calls throw NullReferenceException.
		redo ();
	}

	public void Undo(){
		undo ();
	}

	public void SetRepeatUndo(bool isRepeatUndo){
		this.isRepeatUndo = isRepeatUndo;
	}
	public void SetRepeatRedo(bool isRepeatRedo){
		this.isRepeatRedo = isRepeatRedo;
	}
	public bool IsRepeatUndo(){
		return isRepeatUndo;
	}
	public bool IsRepeatRedo(){
		return isRepeatRedo;
	}
}
