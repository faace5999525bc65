/*
 * Keeps an attack-range object at a fixed world offset from its parent unit without taking on the
 * unit's rotation. Start measures the offset with the unit's rotation zeroed and then detaches the
 * object. It then follows the unit's position and mirrors the unit's destroy, disable and enable.
 */
using UnityEngine;
using UniRx;
using UniRx.Triggers;

public class IndependentAttackRangeBehaviour : MonoBehaviour {

    private void Start() {
        
        var unitBaseView = GetComponentInParent<UnitBaseView>();

        var initialUnitBaseViewEulerAngles = unitBaseView.transform.eulerAngles;
        // With the unit's yaw zeroed, a child at local (0,0,2) under a unit turned 90° about Y
        // measures (0,0,2) rather than (2,0,0).
        unitBaseView.transform.eulerAngles = Vector3.zero;
        
        var distance = transform.position - unitBaseView.transform.position;
        
        unitBaseView.transform.eulerAngles = initialUnitBaseViewEulerAngles;
        
        transform.SetParent(null);
        transform.eulerAngles = Vector3.zero;
        
        unitBaseView.transform.ObserveEveryValueChanged(t => t.position).Subscribe(p => {
            transform.position = p + distance;
        }).AddTo(this);
        
        unitBaseView.OnDestroyAsObservable().Subscribe(_ => {
            Destroy(gameObject);
        }).AddTo(this);
        
        unitBaseView.OnDisableAsObservable().Subscribe(_ => {
            gameObject.SetActive(false);
        }).AddTo(this);
        
        unitBaseView.OnEnableAsObservable().Subscribe(_ => {
            gameObject.SetActive(true);
        }).AddTo(this);


    }

}
