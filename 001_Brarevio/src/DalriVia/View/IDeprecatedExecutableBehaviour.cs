/*
 * Contract with a single Execute method, kept apart from IExecutableBehaviour.
 */
using UniRx;
using UniRx.Async;
using UnityEngine;

namespace DalriVia.View
{
    public interface IDeprecatedExecutableBehaviour
    {
        void Execute();
    }  
}
