/*
 * Calls Execute on every IExecutableBehaviour on this GameObject whenever the chosen flag of the
 * assigned GraphicViewModel changes to the configured value.
 */
using System.Linq;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Brarevio.Framework
{
    public class OnGraphicFlaggedExecuteBehaviour : MonoBehaviour
    {
        [SerializeField] GraphicViewModel model;
        [SerializeField] GraphicViewFlag flag;
        [SerializeField] bool isTrue;

        bool isInitialized;

        void Start()
        {
            var executables = GetComponents<IExecutableBehaviour>().ToList();
            
            // Subscribing to a ReactiveProperty delivers its current value immediately.
            // isInitialized is still false at that point, so the filter drops it. Only later
            // changes run the executables.
            model.GetFlag(flag)
                .Where(b => b == isTrue && isInitialized)
                .Subscribe(_ =>
                {
                    executables.ForEach(e => e.Execute());
                })
                .AddTo(this)
                ;

            isInitialized = true;
        }
    }
}
