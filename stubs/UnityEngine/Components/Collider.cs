// Stand-in for Unity's Collider, BoxCollider, SphereCollider and CapsuleCollider, written for this project. A collider
// is only its world-space box (bounds), which Physics tests for overlaps and ray hits. Prefab files set the
// properties by name (size, center, isTrigger, ...).
using System;

namespace UnityEngine
{
    public abstract partial class Collider : Component
    {
        protected Collider() => Physics.EnsureHooked();

        [field: SerializeField] public bool enabled { get; set; } = true;

        [field: SerializeField] public bool isTrigger { get; set; }

        /// <summary>The world-space axis-aligned box around the collider.</summary>
        public Bounds bounds => gameObject == null ? new Bounds() : ComputeBounds();

        internal abstract Vector3 LocalCenter { get; }

        /// <summary>Half the size of the shape's box in local space, before the transform's scale.</summary>
        internal abstract Vector3 LocalExtents { get; }

        internal virtual Bounds ComputeBounds() => WorldBounds(LocalCenter, LocalExtents);

        /// <summary>Whether the collider takes part in physics now: alive, enabled and on an active object.</summary>
        internal bool IsLive => !isDestroyed && enabled && gameObject != null && gameObject.activeInHierarchy;

        Bounds WorldBounds(Vector3 center, Vector3 extents)
        {
            var t = transform;
            var scale = t.lossyScale;
            var e = Vector3.Scale(extents, new Vector3(Math.Abs(scale.x), Math.Abs(scale.y), Math.Abs(scale.z)));
            var r = t.rotation;
            Vector3 ax = r * Vector3.right, ay = r * Vector3.up, az = r * Vector3.forward;
            var world = new Vector3(
                Math.Abs(ax.x) * e.x + Math.Abs(ay.x) * e.y + Math.Abs(az.x) * e.z,
                Math.Abs(ax.y) * e.x + Math.Abs(ay.y) * e.y + Math.Abs(az.y) * e.z,
                Math.Abs(ax.z) * e.x + Math.Abs(ay.z) * e.y + Math.Abs(az.z) * e.z);
            return new Bounds(t.TransformPoint(center), world * 2f);
        }
    }

    public partial class BoxCollider : Collider
    {
        [field: SerializeField] public Vector3 center { get; set; } = Vector3.zero;

        [field: SerializeField] public Vector3 size { get; set; } = Vector3.one;

        internal override Vector3 LocalCenter => center;
        internal override Vector3 LocalExtents =>
            new Vector3(Math.Abs(size.x), Math.Abs(size.y), Math.Abs(size.z)) * 0.5f;
    }

    public partial class SphereCollider : Collider
    {
        [field: SerializeField] public Vector3 center { get; set; } = Vector3.zero;

        [field: SerializeField] public float radius { get; set; } = 0.5f;

        internal override Vector3 LocalCenter => center;

        internal override Vector3 LocalExtents => Vector3.one * Math.Abs(radius);

        /// <summary>A sphere stays round whatever the rotation; it is scaled by the largest axis of the scale.</summary>
        internal override Bounds ComputeBounds()
        {
            var s = transform.lossyScale;
            var largest = Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
            return new Bounds(transform.TransformPoint(center), Vector3.one * (2f * Math.Abs(radius) * largest));
        }
    }

    public partial class CapsuleCollider : Collider
    {
        [field: SerializeField] public Vector3 center { get; set; } = Vector3.zero;

        [field: SerializeField] public float radius { get; set; } = 0.5f;

        [field: SerializeField] public float height { get; set; } = 2f;

        /// <summary>The axis of the capsule: 0 X, 1 Y, 2 Z.</summary>
        [field: SerializeField] public int direction { get; set; } = 1;

        internal override Vector3 LocalCenter => center;

        internal override Vector3 LocalExtents
        {
            get
            {
                var r = Math.Abs(radius);
                var e = new Vector3(r, r, r);
                e[Mathf.Clamp(direction, 0, 2)] = Math.Max(r, Math.Abs(height) * 0.5f);
                return e;
            }
        }
    }
}
