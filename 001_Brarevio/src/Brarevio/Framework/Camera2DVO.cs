/*
 * Declares Camera2DVO as a class with no fields or methods.
 */
using UnityEngine;

namespace Brarevio.Framework
{
    public class Camera2DVO
    {
       
    }
}
