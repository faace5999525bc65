/*
 * Contract for a behaviour that binds to a parent transform, then runs through Execute.
 */
using UnityEngine;

namespace Brarevio.Framework
{
    public interface ITransformExecutable
    {
        ITransformExecutable Initialize(Transform parent);

        void Execute();
    }
}
