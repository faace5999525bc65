// Replacement for UniRx (Unit), written for this project.
using System;

namespace UniRx
{
    /// <summary>The value of a notification that carries no data.</summary>
    [Serializable]
    public struct Unit : IEquatable<Unit>
    {
        public static Unit Default => default(Unit);

        public bool Equals(Unit other) => true;

        public override bool Equals(object obj) => obj is Unit;

        public override int GetHashCode() => 0;

        public override string ToString() => "()";

        public static bool operator ==(Unit a, Unit b) => true;

        public static bool operator !=(Unit a, Unit b) => false;
    }
}
