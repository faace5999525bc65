/*
 * Shows the model of the chosen unit type at the cursor, or none.
 */
using UnityEngine;

public class UnitCursorView : MonoBehaviour, ILevelView, IView {
    public GameObject model;

    void Awake() {
        // Starts with an empty child named Model, which the first SetModel destroys.
        model = new GameObject("Model");
        model.transform.SetParent(this.transform);
    }

    public void SetModel(UnitType unitType, bool isAttackRangeActive = false) {
        if(model != null) {
            Destroy(model);
        }
        // The body is turned 180 degrees about y, and its attack hit boxes are switched by
        // isAttackRangeActive.
        var unit = SingletonMonoBehaviour<PrefabHolder>.Instance.InstantiateUnitBody(unitType, Vector3.zero, Quaternion.Euler(0, 180f, 0));
        unit.ActivateAttackHitBoxes(isAttackRangeActive);
        model = unit.gameObject;
        model.transform.SetParent(this.transform);
        model.transform.localPosition = Vector3.zero;
    }

    public void SetEmptyModel()
    {
        if (model != null)
        {
            Destroy(model);
        }
    }
}
