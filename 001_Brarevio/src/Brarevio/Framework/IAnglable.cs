/*
 * Exposes a read-write Vector3 of angles for objects that can be rotated.
 */
using UnityEngine;

namespace Brarevio.Framework
{
    public interface IAnglable
    {
        Vector3 Angles { get; set; }
    }
}
