/*
 * At Start, collects every IShowable on this object and its active children, then copies isShown
 * into each one's IsShown. Subscribing delivers the current value at once, so they are synced
 * right away. Showables added after Start are not included.
 */
using System.Linq;
using UniRx;
using UnityEngine;

namespace Brarevio.Framework
{
    public class ChildrenShowableComponentsController : MonoBehaviour
    {
        public BoolReactiveProperty isShown;
        
        public void Start()
        {
            var showables = GetComponentsInChildren<IShowable>().ToList();
            
            isShown
                .Subscribe(b =>
                {
                    showables.ForEach(s => s.IsShown.Value = b);
                })
                .AddTo(this)
                ;
        }
    }
}
