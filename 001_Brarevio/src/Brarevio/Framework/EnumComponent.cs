/*
 * Base component tagging a GameObject with one inspector-set enum value.
 */
using System;
using UnityEngine;

namespace Brarevio.Framework
{
    public abstract class EnumComponent<T> : MonoBehaviour where T : Enum
    {
        public T enumValue;
    }
}
