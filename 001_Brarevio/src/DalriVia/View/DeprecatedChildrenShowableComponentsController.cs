using UnityEngine;
using UniRx;
using System.Linq;

namespace DalriVia.View
{
    /// <summary>
    /// 子のGameObjectのIShowableのFlagを操作するコンポーネント。
    /// </summary>
    public class DeprecatedChildrenShowableComponentsController : MonoBehaviour
    {
        public BoolReactiveProperty isShown;

        // Start is called before the first frame update
        public void Start()
        {
            // The children are collected once in Start. Showables added later are not driven by
            // isShown.
            var showables = GetComponentsInChildren<IShowable>().ToList();
            // The current value is pushed on subscribe, so every child is set to isShown as soon
            // as Start runs.
            isShown
                .Subscribe(b => showables.ForEach(s => s.IsShown.Value = b))
                .AddTo(this);
        }
    }
}
