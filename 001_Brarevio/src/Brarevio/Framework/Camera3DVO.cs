/*
 * Declares an empty Camera3DVO class and a four-way Direction enum.
 */
using UnityEngine;

namespace Brarevio.Framework
{
    public class Camera3DVO
    {

    }

    public enum Direction
    {
        Forward,
        Right,
        Back,
        Left
    }
}
