/*
 * Stores one integer resource, starting at 0, that outside code can observe read-only and change
 * only through SetBaseResource.
 */
using UniRx;
using UnityEngine;

namespace MelroBex.Model
{
    public class ResourceModel
    {
        private ReactiveProperty<int> baseResource = new ReactiveProperty<int>(0);
        public IReadOnlyReactiveProperty<int> BaseResource => this.baseResource;
        public void SetBaseResource(int value)
        {
            this.baseResource.Value = value;
        }
    }
}
