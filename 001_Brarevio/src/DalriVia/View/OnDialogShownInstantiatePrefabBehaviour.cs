/*
 * Creates a fresh copy of the prefab under this object every time the referenced model becomes
 * shown, replacing the previous copy. When isDestroyPrefabOnHide is set, each copy also listens
 * for the model's next hide and destroys itself.
 */
using UnityEngine;
using UniRx;
using UniRx.Triggers;
using DG.Tweening;
using UnityEngine.UI;
using System;

namespace DalriVia.View
{
    /// <summary>
    /// ダイアログが表示状態になると同時にprefabをInstantiateし、自身の子にするコンポーネント。
    /// </summary>
    public class OnDialogShownInstantiatePrefabBehaviour : MonoBehaviour
    {
        [SerializeField]
        private DeprecatedShowableViewModel model;
        [SerializeField]
        private GameObject prefab;
        [SerializeField]
        private bool isDestroyPrefabOnHide;

        private GameObject obj;

        void Start()
        {
            model.IsShown
                .Where(b => b)
                .Subscribe(_ =>
                {
                    Destroy(obj);
                    obj = Instantiate(prefab);
                    obj.SetActive(true); // Instantiate() will not execute Awake() and OnEnable() if the copied item is not active.
                    // After parenting, the zero local position places the copy on this object's
                    // origin.
                    obj.transform.SetParent(transform);
                    obj.transform.localPosition = Vector3.zero;
                    if (isDestroyPrefabOnHide)
                    {
                        // Tying this subscription to the copy ends it when that copy is destroyed.
                        model.IsShown
                            .Where(b => !b)
                            .Subscribe(__ =>
                            {
                                Destroy(obj);
                            })
                            .AddTo(obj);
                    }
                })
                .AddTo(this);
        }
    }
}
