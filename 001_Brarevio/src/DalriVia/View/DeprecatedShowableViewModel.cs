/*
 * Holds the shared IsShown flag for a dialog together with a rest pose, the local position and
 * scale captured in Awake, which tween components return to or start from.
 */
using UnityEngine;

namespace DalriVia.View
{
    // 'IShowable'を実装している。
    public class DeprecatedShowableViewModel : MonoBehaviour, IShowable
    {
        [SerializeField]
        private UniRx.BoolReactiveProperty isShown = new UniRx.BoolReactiveProperty();
        public UniRx.BoolReactiveProperty IsShown => isShown;

        private Vector3 initialPosition;
        private Vector3 initialScale;
        public Vector3 InitialPosition => initialPosition;
        public Vector3 InitialScale => initialScale;

        void Awake()
        {
            UpdateInitialValues();
        }

        /// <summary>
        /// InitialPositionとInitialScaleを現在の値に更新する。
        /// </summary>
        public void UpdateInitialValues()
        {
            // Calling this after moving or resizing the object makes later tweens use the new
            // values as their rest pose.
            initialPosition = transform.localPosition;
            initialScale = transform.localScale;
        }

        /// <summary>
        /// InitialPositionを更新する。
        /// </summary>
        /// <param name="pos">新しい値</param>
        public void SetInitialPosition(Vector3 pos)
        {
            initialPosition = pos;
        }
    }
}
