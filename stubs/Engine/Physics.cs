// Stand-in for the engine's physics (UnityEngine): bodies moved by velocity each fixed step,
// box-shaped colliders, trigger and collision messages once per new overlap, overlap and ray
// queries.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode
    {
        Force,
        Acceleration,
        Impulse,
        VelocityChange
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1f;
        public bool isKinematic;
        public bool useGravity = true;

        public void AddForce(Vector3 force)
        {
            AddForce(force, ForceMode.Force);
        }

        public void AddForce(Vector3 force, ForceMode mode)
        {
            if (isKinematic)
            {
                return;
            }
            switch (mode)
            {
                case ForceMode.Force:
                    velocity += force * (Time.fixedDeltaTime / mass);
                    break;
                case ForceMode.Acceleration:
                    velocity += force * Time.fixedDeltaTime;
                    break;
                case ForceMode.Impulse:
                    velocity += force / mass;
                    break;
                default:
                    velocity += force;
                    break;
            }
        }

        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier)
        {
            Vector3 from = explosionPosition - Vector3.up * upwardsModifier;
            Vector3 offset = transform.position - from;
            float distance = offset.magnitude;
            if (explosionRadius > 0f && distance > explosionRadius + upwardsModifier)
            {
                return;
            }
            float falloff = explosionRadius > 0f ? Mathf.Clamp01(1f - distance / (explosionRadius + upwardsModifier)) : 1f;
            AddForce((distance > 0f ? offset / distance : Vector3.up) * explosionForce * falloff);
        }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;

        public void AddForce(Vector2 force)
        {
            velocity += force * Time.fixedDeltaTime;
        }
    }

    public class Collider : Component
    {
        bool isEnabled = true;
        public bool isTrigger;

        public bool enabled
        {
            get { return isEnabled; }
            set { isEnabled = value; }
        }

        protected virtual Vector3 LocalCenter
        {
            get { return Vector3.zero; }
        }

        protected virtual Vector3 LocalSize
        {
            get { return Vector3.one; }
        }

        /// <summary>
        /// Bounds here scale the local box by the absolute world scale and move its center, but
        /// ignore rotation, so a turned collider keeps an axis-aligned box of its unrotated size;
        /// Unity's collider bounds enclose the rotated shape.
        /// </summary>
        public Bounds bounds
        {
            get
            {
                Vector3 s = transform.lossyScale;
                Vector3 size = Vector3.Scale(new Vector3(Mathf.Abs(s.x), Mathf.Abs(s.y), Mathf.Abs(s.z)), LocalSize);
                return new Bounds(transform.TransformPoint(LocalCenter), size);
            }
        }

        public Rigidbody attachedRigidbody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                {
                    Rigidbody body = t.gameObject.GetComponent<Rigidbody>();
                    if (body != null)
                    {
                        return body;
                    }
                }
                return null;
            }
        }

        public Vector3 ClosestPointOnBounds(Vector3 position)
        {
            return bounds.ClosestPoint(position);
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        protected override Vector3 LocalCenter
        {
            get { return center; }
        }

        protected override Vector3 LocalSize
        {
            get { return size; }
        }
    }

    public class CapsuleCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;
        public float height = 2f;

        protected override Vector3 LocalCenter
        {
            get { return center; }
        }

        /// <summary>
        /// The capsule is tested as this box along the Y axis, never as a rounded shape, and it has
        /// no direction setting as Unity's capsule does.
        /// </summary>
        protected override Vector3 LocalSize
        {
            get { return new Vector3(radius * 2f, Mathf.Max(height, radius * 2f), radius * 2f); }
        }
    }

    /// <summary>Plain: its shape is the unit box of its object.</summary>
    public class MeshCollider : Collider
    {
    }

    public class Collision
    {
        public Collider collider { get; }

        public Collision(Collider other)
        {
            collider = other;
        }

        public GameObject gameObject
        {
            get { return collider.gameObject; }
        }
    }

    public struct RaycastHit
    {
        public Vector3 point { get; set; }
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);
        const float SubstepLength = 0.1f;
        static readonly HashSet<long> contacts = new HashSet<long>();

        internal static void Reset()
        {
            contacts.Clear();
        }

        static IEnumerable<T> Live<T>() where T : Component
        {
            return Engine.components.OfType<T>().Where(c => c.Alive && c.gameObject.activeInHierarchy);
        }

        /// <summary>
        /// Unlike Unity, which moves bodies on a separate fixed timestep and pushes colliders
        /// apart, this stub moves bodies once per frame by frame length times time scale, split
        /// into up to 40 substeps, and lets overlapping bodies pass through each other.
        /// </summary>
        internal static void Step()
        {
            float dt = EngineHost.FrameSeconds * Time.timeScale;
            List<Rigidbody> moving = Live<Rigidbody>().Where(b => !b.isKinematic).ToList();
            float longest = 0f;
            foreach (Rigidbody body in moving)
            {
                if (body.useGravity)
                {
                    body.velocity += gravity * dt;
                }
                longest = Mathf.Max(longest, body.velocity.magnitude * dt);
            }
            foreach (Rigidbody2D body in Live<Rigidbody2D>())
            {
                body.velocity += (Vector2)gravity * dt;
                body.transform.position += (Vector3)(body.velocity * dt);
            }
            int steps = Mathf.Clamp(Mathf.CeilToInt(longest / SubstepLength), 1, 40);
            for (int i = 0; i < steps; i++)
            {
                foreach (Rigidbody body in moving)
                {
                    if (body.Alive && !body.isKinematic && MovingBody(body.transform.parent) == null)
                    {
                        body.transform.position += body.velocity * (dt / steps);
                    }
                }
                Contacts();
            }
        }

        static Rigidbody MovingBody(Transform t)
        {
            for (; t != null; t = t.parent)
            {
                Rigidbody body = t.gameObject.GetComponent<Rigidbody>();
                if (body != null && !body.isKinematic)
                {
                    return body;
                }
            }
            return null;
        }

        /// <summary>
        /// Only Enter messages are sent, once when a pair starts to overlap; there are no Stay or
        /// Exit messages as in Unity, and collision messages are sent even between two kinematic
        /// bodies.
        /// </summary>
        static void Contacts()
        {
            Collider[] all = Live<Collider>().Where(c => c.enabled).ToArray();
            Rigidbody[] bodies = all.Select(c => c.attachedRigidbody).ToArray();
            Bounds[] boxes = all.Select(c => c.bounds).ToArray();
            HashSet<long> seen = new HashSet<long>();
            for (int i = 0; i < all.Length; i++)
            {
                for (int j = i + 1; j < all.Length; j++)
                {
                    if ((bodies[i] == null && bodies[j] == null) || (bodies[i] != null && bodies[i] == bodies[j]))
                    {
                        continue;
                    }
                    if (!Overlap(boxes[i], boxes[j]))
                    {
                        continue;
                    }
                    Collider a = all[i];
                    Collider b = all[j];
                    long key = a.id < b.id ? ((long)a.id << 32) | (uint)b.id : ((long)b.id << 32) | (uint)a.id;
                    seen.Add(key);
                    if (!contacts.Add(key))
                    {
                        continue;
                    }
                    if (!a.enabled || !b.enabled || !a.Alive || !b.Alive)
                    {
                        continue;
                    }
                    if (a.isTrigger || b.isTrigger)
                    {
                        Engine.SendToObject(a.gameObject, "OnTriggerEnter", b);
                        Engine.SendToObject(b.gameObject, "OnTriggerEnter", a);
                    }
                    else
                    {
                        Engine.SendToObject(a.gameObject, "OnCollisionEnter", new Collision(b));
                        Engine.SendToObject(b.gameObject, "OnCollisionEnter", new Collision(a));
                    }
                }
            }
            contacts.IntersectWith(seen);
        }

        static bool Overlap(Bounds a, Bounds b)
        {
            Vector3 amin = a.min, amax = a.max, bmin = b.min, bmax = b.max;
            return amin.x < bmax.x && amax.x > bmin.x && amin.y < bmax.y && amax.y > bmin.y && amin.z < bmax.z && amax.z > bmin.z;
        }

        public static Collider[] OverlapSphere(Vector3 position, float radius)
        {
            return Live<Collider>().Where(c => c.enabled && (c.bounds.ClosestPoint(position) - position).magnitude <= radius).ToArray();
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            return Raycast(ray, out hitInfo, float.PositiveInfinity);
        }

        /// <summary>
        /// A ray that starts inside a box hits it at distance zero here, while Unity's raycast does
        /// not report colliders that the ray starts inside.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default(RaycastHit);
            float best = maxDistance;
            bool found = false;
            foreach (Collider c in Live<Collider>().Where(c => c.enabled))
            {
                float distance;
                if (Hit(ray, c.bounds, out distance) && distance <= best)
                {
                    best = distance;
                    found = true;
                    hitInfo = new RaycastHit { point = ray.GetPoint(distance) };
                }
            }
            return found;
        }

        static bool Hit(Ray ray, Bounds box, out float distance)
        {
            float near = 0f;
            float far = float.PositiveInfinity;
            distance = 0f;
            for (int axis = 0; axis < 3; axis++)
            {
                float origin = ray.origin[axis];
                float direction = ray.direction[axis];
                float min = box.min[axis];
                float max = box.max[axis];
                if (Math.Abs(direction) < 1e-8f)
                {
                    if (origin < min || origin > max)
                    {
                        return false;
                    }
                    continue;
                }
                float t1 = (min - origin) / direction;
                float t2 = (max - origin) / direction;
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
                if (near > far)
                {
                    return false;
                }
            }
            distance = near;
            return true;
        }
    }
}
