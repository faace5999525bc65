/*
 * Contract for anything that runs its behaviour through a single Execute call.
 */
using UniRx;
using UniRx.Async;
using UnityEngine;

namespace Brarevio.Framework
{
    public interface IExecutableBehaviour
    {
        void Execute();
    }
}
