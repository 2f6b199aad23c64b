/*
 * Stand-in for the engine's physics: box-shaped colliders (BoxCollider, CharacterController),
 * Rigidbody velocity without gravity or collisions, and Physics.Raycast against the colliders'
 * axis-aligned boxes. Triggers are found by Engine.Triggers.
 */
using System;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;

        internal virtual Vector3 Center => transform.position;
        internal virtual Vector3 Half => Vector3.zero;

        internal bool Overlaps(Collider other)
        {
            Vector3 d = Center - other.Center, h = Half + other.Half;
            return Math.Abs(d.x) < h.x && Math.Abs(d.y) < h.y && Math.Abs(d.z) < h.z;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        internal override Vector3 Center => transform.position + transform.rotation * center;
        internal override Vector3 Half => size * 0.5f;
    }

    public class CharacterController : Collider
    {
        public float height = 2;
        public float radius = 0.5f;

        internal override Vector3 Half => new Vector3(radius, height / 2, radius);
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
        public float mass = 1;
        public Vector3 velocity;

        /// <summary>
        /// Unity's default force mode applies force times fixedDeltaTime over mass at the next
        /// physics step; this stub changes velocity at once and always uses 0.02 for the step.
        /// </summary>
        public void AddForce(Vector3 force) => velocity += force * 0.02f / mass;
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            foreach (var c in Engine.Colliders())
            {
                float t = Distance(ray, c.Center - c.Half, c.Center + c.Half);
                if (t >= 0 && t <= maxDistance && (hitInfo.collider is null || t < hitInfo.distance))
                    hitInfo = new RaycastHit { collider = c, distance = t };
            }
            return hitInfo.collider is not null;
        }

        // Where the ray enters the box, or -1 where it misses it or starts inside it.
        static float Distance(Ray ray, Vector3 min, Vector3 max)
        {
            float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
            float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
            float near = float.NegativeInfinity, far = float.PositiveInfinity;
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(d[i]) < 1e-7f)
                {
                    if (o[i] < lo[i] || o[i] > hi[i]) return -1;
                    continue;
                }
                float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            return near > 0 && near <= far ? near : -1;
        }
    }
}
