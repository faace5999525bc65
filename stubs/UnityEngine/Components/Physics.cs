// Stand-in for Unity's Physics, RaycastHit and Collision, written for this project. There is no rigid-body solver:
// Simulate tests the bounds of live colliders for overlaps and sends the trigger and collision messages, and Raycast
// tests the same bounds.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Physics
    {
        public const int IgnoreRaycastLayer = 1 << 2;
        public const int DefaultRaycastLayers = ~IgnoreRaycastLayer;

        static bool hooked;
        /// <summary>The pairs touching at the last step, keyed by instance ids (lower id first).</summary>
        static Dictionary<(int, int), (Collider, Collider)> triggerPairs = new Dictionary<(int, int), (Collider, Collider)>();
        static Dictionary<(int, int), (Collider, Collider)> collisionPairs = new Dictionary<(int, int), (Collider, Collider)>();

        /// <summary>When true (Unity's default) the stand-in simulates once per frame, after FixedUpdate.</summary>
        public static bool autoSimulation { get; set; } = true;

        internal static void EnsureHooked()
        {
            if (hooked) return;
            hooked = true;
            EngineLoop.BeforeUpdate += () =>
            {
                if (autoSimulation) Simulate(Time.fixedDeltaTime);
            };
            EngineLoop.Resetting += () =>
            {
                autoSimulation = true;
                triggerPairs.Clear();
                collisionPairs.Clear();
            };
        }

        static List<(Collider collider, Bounds bounds)> LiveColliders() =>
            GameObject.AllLive()
                .Where(g => g.activeInHierarchy)
                .SelectMany(g => g.components.OfType<Collider>())
                .Where(c => c.IsLive)
                .Select(c => (c, c.bounds))
                .ToList();

        /// <summary>
        /// One physics step. Pairs of live colliders on different objects whose bounds overlap touch: if either is
        /// a trigger, both objects' MonoBehaviours get OnTriggerEnter (new pair), OnTriggerStay (pair touching since
        /// the last step) or OnTriggerExit (pair that stopped touching); otherwise a new pair gets OnCollisionEnter.
        /// As in Unity, a collider that is destroyed, disabled or deactivated leaves its pairs without an exit.
        /// </summary>
        public static void Simulate(float step)
        {
            var live = LiveColliders().OrderBy(c => c.bounds.min.x).ToList();
            var triggers = new Dictionary<(int, int), (Collider, Collider)>();
            var collisions = new Dictionary<(int, int), (Collider, Collider)>();
            for (var i = 0; i < live.Count; i++)
            {
                var (a, ab) = live[i];
                for (var j = i + 1; j < live.Count; j++)
                {
                    var (b, bb) = live[j];
                    if (bb.min.x > ab.max.x) break;
                    if (a.gameObject == b.gameObject || !ab.Intersects(bb)) continue;
                    var pair = a.GetInstanceID() < b.GetInstanceID() ? (a, b) : (b, a);
                    var key = (pair.Item1.GetInstanceID(), pair.Item2.GetInstanceID());
                    if (a.isTrigger || b.isTrigger) triggers[key] = pair;
                    else collisions[key] = pair;
                }
            }

            var messages = new List<(Collider self, string name, object arg)>();
            foreach (var pair in triggers)
            {
                var (a, b) = pair.Value;
                var name = triggerPairs.ContainsKey(pair.Key) ? "OnTriggerStay" : "OnTriggerEnter";
                messages.Add((a, name, b));
                messages.Add((b, name, a));
            }
            foreach (var pair in triggerPairs)
            {
                var (a, b) = pair.Value;
                if (triggers.ContainsKey(pair.Key) || !a.IsLive || !b.IsLive) continue;
                messages.Add((a, "OnTriggerExit", b));
                messages.Add((b, "OnTriggerExit", a));
            }
            foreach (var pair in collisions)
            {
                var (a, b) = pair.Value;
                if (collisionPairs.ContainsKey(pair.Key)) continue;
                messages.Add((a, "OnCollisionEnter", new Collision(b)));
                messages.Add((b, "OnCollisionEnter", new Collision(a)));
            }
            triggerPairs = triggers;
            collisionPairs = collisions;

            foreach (var (self, name, arg) in messages)
            {
                var go = self.gameObject;
                if (self.isDestroyed || go == null || go.isDestroyed) continue;
                foreach (var mb in go.components.OfType<MonoBehaviour>().ToList())
                {
                    if (!mb.isDestroyed) EngineLoop.InvokeMessage(mb, name, arg);
                }
            }
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity,
            int layerMask = DefaultRaycastLayers) =>
            Cast(ray, maxDistance, layerMask, out hitInfo);

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity,
            int layerMask = DefaultRaycastLayers) =>
            Cast(new Ray(origin, direction), maxDistance, layerMask, out hitInfo);

        /// <summary>The nearest collider box the ray enters within maxDistance; colliders around the origin are not hit.</summary>
        static bool Cast(Ray ray, float maxDistance, int layerMask, out RaycastHit hitInfo)
        {
            hitInfo = default;
            var found = false;
            var best = float.PositiveInfinity;
            foreach (var (collider, bounds) in LiveColliders())
            {
                if ((layerMask & (1 << collider.gameObject.layer)) == 0) continue;
                if (!bounds.IntersectRay(ray, out var distance)) continue;
                if (distance <= 0f && bounds.Contains(ray.origin)) continue;
                if (distance > maxDistance || distance >= best) continue;
                best = distance;
                found = true;
                hitInfo = MakeHit(collider, bounds, ray, distance);
            }
            return found;
        }

        static RaycastHit MakeHit(Collider collider, Bounds bounds, Ray ray, float distance)
        {
            var point = ray.GetPoint(distance);
            var center = bounds.center;
            var extents = bounds.extents;
            var axis = 0;
            var best = -1f;
            for (var i = 0; i < 3; i++)
            {
                var closeness = extents[i] == 0f ? float.PositiveInfinity : Math.Abs(point[i] - center[i]) / extents[i];
                if (closeness > best)
                {
                    best = closeness;
                    axis = i;
                }
            }
            var normal = Vector3.zero;
            var side = point[axis] >= center[axis] ? 1f : -1f;
            normal[axis] = side;
            // The point lies on the face it entered through.
            point[axis] = side > 0 ? bounds.max[axis] : bounds.min[axis];
            return new RaycastHit(collider, point, normal, distance);
        }
    }

    public struct RaycastHit
    {
        internal RaycastHit(Collider collider, Vector3 point, Vector3 normal, float distance)
        {
            this.collider = collider;
            this.point = point;
            this.normal = normal;
            this.distance = distance;
        }

        public Collider collider { get; }
        public Vector3 point { get; }
        public Vector3 normal { get; }
        public float distance { get; }
    }

    /// <summary>What OnCollisionEnter receives: the other collider.</summary>
    public class Collision
    {
        internal Collision(Collider other) => collider = other;

        public Collider collider { get; }
    }
}
