/*
 * Keeps a single preview object on the level-edit cursor: terrain, checkpoint, eraser or unit
 * body. Each setter clears what was there, then reparents the given object under the cursor at its
 * local origin so it moves with the cursor.
 */
using DG.Tweening;
using UnityEngine;

public class LevelEditCursorView : MonoBehaviour, ILevelEditView, IView {
    GameObject terrainObject;
    GameObject checkpointObject;
    GameObject eraserObject;
    GameObject unitBodyObject;

    public void SetTerrainObject(GameObject target) {
        // All four slots are destroyed, not only the one being replaced, so switching tools leaves
        // one preview.
        DestroyObjects();
        target.transform.SetParent(this.transform);
        target.transform.localPosition = Vector3.zero;
        this.terrainObject = target;
    }

    public void SetCheckpointObject(GameObject target) {
        DestroyObjects();
        target.transform.SetParent(this.transform);
        target.transform.localPosition = Vector3.zero;
        this.checkpointObject = target;
    }
    public void SetEraserObject(GameObject target) {
        DestroyObjects();
        target.transform.SetParent(this.transform);
        target.transform.localPosition = Vector3.zero;
        this.eraserObject = target;
    }
    public void SetUnitBodyObject(GameObject target) {
        DestroyObjects();
        target.transform.SetParent(this.transform);
        target.transform.localPosition = Vector3.zero;
        this.unitBodyObject = target;
    }

    public void DestroyObjects() {
        Destroy(terrainObject);
        Destroy(checkpointObject);
        Destroy(eraserObject);
        Destroy(unitBodyObject);
    }
}
