/*
 * Exposes a read-write Vector3 position for objects that can be placed.
 */
using UnityEngine;

namespace Brarevio.Framework
{
    public interface IPositionable
    {
        Vector3 Position { get; set; }
    }
}
