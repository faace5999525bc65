/*
 * Specializes EnumComponent to the LevelSelectViewType enum, adding no members or behaviour of its
 * own.
 */
using UnityEngine;
using UniRx;
using DalriVia;
using Brarevio.Framework;

namespace MelroBex
{
    public class LevelSelectViewComponent : EnumComponent<LevelSelectViewType>
    {
        public LevelSelectViewComponent() : base()
        {

        }
    }
}
