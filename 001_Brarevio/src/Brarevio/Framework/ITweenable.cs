/*
 * Exposes separate transforms for moving, jumping, rotating and scaling, so tweens on each can
 * overlap without clashing.
 */
using UnityEngine;

namespace Brarevio.Framework
{
    public interface ITweenable
    {
        Transform MoveParent { get; }

        Transform JumpParent { get; }

        Transform RotateParent { get; }

        Transform ScaleParent { get; }
    }
}
