/*
 * Undoable command for placing one unit. Redo spawns a unit of the stored type at the stored
 * position through PrefabHolder and keeps it in unit. Undo destroys that unit and plays a smoke
 * effect where its base stood. The repeat flags are only stored and returned.
 */
using UnityEngine;

public class UnitCommand : ICommand {

	UnitType unitType;
	Vector3 position;
	bool isRepeatUndo = false;
	bool isRepeatRedo = false;

	public Unit unit;

	public UnitCommand(UnitType unitType, Vector3 position){
		this.unitType = unitType;
		this.position = position;
	}

	public void Undo(){
		// Does nothing when no unit has been spawned yet.
		if (unit != null) {
			DestroyUnit ();
			// unit can still be read after DestroyUnit because Unity's Destroy takes effect at the
			// end of the frame.
			ParticleSystem system = SingletonMonoBehaviour<PrefabHolder>.Instance.
				Instantiate (ParticleSystemType.EnemySpawnSmoke, unit.baseView.transform.position, Quaternion.identity);
			system.Play();
			// The smoke object is removed after 3 seconds.
			GameObject.Destroy (system.gameObject, 3);
		}
	}

	public void Redo(){
		// Each Redo spawns a new instance and overwrites the previous reference.
		unit = SingletonMonoBehaviour<PrefabHolder>.Instance.
			Instantiate (this.unitType, this.position, Quaternion.identity);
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

	private void DestroyUnit(){
		GameObject.Destroy (unit.gameObject);
	}
}
