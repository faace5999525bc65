/*
 * Contract for views with an observable shown state plus their starting position and scale.
 */
using UniRx;
using UnityEngine;

namespace Brarevio.Framework
{
    public interface IShowable
    {
        BoolReactiveProperty IsShown { get; }
        Vector3 InitialPosition { get; }
        Vector3 InitialScale { get; }
    }
}
