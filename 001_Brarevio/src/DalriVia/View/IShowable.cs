/*
 * Contract for views with an observable shown state, starting position and scale, and a setter for
 * that start position.
 */
using UniRx;
using UnityEngine;

namespace DalriVia.View
{
    public interface IShowable
    {
        BoolReactiveProperty IsShown { get; }

        Vector3 InitialPosition { get; }
        Vector3 InitialScale { get; }
        void SetInitialPosition(Vector3 pos);  
    }
}
