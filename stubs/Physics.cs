// Stand-in for the engine's 3D physics, as plain as its callers allow (see README.md): gravity,
// forces, drag, frozen axes, enter messages, push-out, ignored layers and the raycast.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    [Flags]
    public enum RigidbodyConstraints { None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezeAll = 126 }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        RigidbodyConstraints frozen;
        internal Vector3 force;

        /// <summary>Frozen axes keep their velocity at 0, from the moment they are frozen.</summary>
        public RigidbodyConstraints constraints
        {
            get { return frozen; }
            set { frozen = value; velocity = Physics.Freeze(this, velocity); }
        }
        public float mass = 1, drag;
        public bool useGravity = true, isKinematic;

        public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z)); }
        public void AddForce(Vector3 force) { this.force += force; }
    }

    public class Collider : Component
    {
        public bool isTrigger;
        internal virtual Vector3 Center { get { return transform.position; } }
        internal virtual Vector3 Half { get { return Vector3.zero; } }
        internal bool Active { get { return !destroyed && gameObject.activeInHierarchy; } }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center, size = new Vector3(1, 1, 1);
        /// <summary>
        /// The box stays axis-aligned at its size and ignores the transform's rotation and scale,
        /// which Unity applies to it.
        /// </summary>
        internal override Vector3 Center { get { return transform.position + center; } }
        internal override Vector3 Half { get { return size * 0.5f; } }
    }

    public class SphereCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;
        /// <summary>
        /// The radius is not scaled by the transform, unlike in Unity.
        /// </summary>
        internal override Vector3 Center { get { return transform.position + center; } }
        internal override Vector3 Half { get { return new Vector3(radius, radius, radius); } }
    }

    public class Collision
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
    }

    /// <summary>2D physics is not stood in for: OnCollisionEnter2D is never sent.</summary>
    public class Collision2D
    {
        public GameObject gameObject { get; internal set; }
    }

    public struct RaycastHit
    {
        public Transform transform { get { return collider.transform; } }
        public Collider collider { get; internal set; }
        public float distance { get; internal set; }
    }

    public static class LayerMask
    {
        /// <summary>
        /// Layer names are fixed here (Default 0, Ball 8, Block 9) and are not read from project
        /// settings; an unknown name gives -1, as in Unity.
        /// </summary>
        static readonly string[] names = { "Default", "", "", "", "", "", "", "", "Ball", "Block" };
        public static int NameToLayer(string name) { return Array.IndexOf(names, name); }
    }

    public static class Physics
    {
        internal static readonly HashSet<(int, int)> ignored = new HashSet<(int, int)>();
        internal static readonly HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();
        const float Touch = 1e-4f;

        public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true)
        {
            var key = (Math.Min(layer1, layer2), Math.Max(layer1, layer2));
            if (ignore) ignored.Add(key); else ignored.Remove(key);
        }

        static IEnumerable<Collider> Colliders() { return Engine.Find(typeof(Collider)).Cast<Collider>().ToList(); }

        internal static void Step(float dt)
        {
            var all = Colliders();
            foreach (Rigidbody rb in Engine.Find(typeof(Rigidbody)).ToList())
            {
                if (!rb.isKinematic)
                {
                    var v = rb.velocity + rb.force * (dt / rb.mass);
                    // Gravity is fixed at 9.81 down the y axis; Unity takes it from
                    // Physics.gravity, which can be changed.
                    if (rb.useGravity) v.y -= 9.81f * dt;
                    v = v * Math.Max(0f, 1f - rb.drag * dt);
                    rb.velocity = Freeze(rb, v);
                    rb.transform.position += rb.velocity * dt;
                }
                rb.force = Vector3.zero;
                foreach (var mine in rb.GetComponents())
                    foreach (var other in all)
                    {
                        if (!mine.Active || !other.Active || other.gameObject == mine.gameObject) continue;
                        if (ignored.Contains((Math.Min(mine.gameObject.layer, other.gameObject.layer), Math.Max(mine.gameObject.layer, other.gameObject.layer)))) continue;
                        var key = mine.GetHashCode() < other.GetHashCode() ? (mine, other) : (other, mine);
                        float gap = Gap(mine, other);
                        if (gap > Touch) { contacts.Remove(key); continue; }
                        if (gap >= -Touch) continue;
                        // Only the first step of an overlap sends a message; Unity also sends the
                        // Stay and Exit messages, which are never sent here.
                        if (contacts.Add(key)) Enter(mine, other);
                        if (!rb.isKinematic && !mine.isTrigger && !other.isTrigger && mine.Active && other.Active) PushOut(rb, mine, other);
                    }
            }
        }

        internal static Vector3 Freeze(Rigidbody rb, Vector3 v)
        {
            if ((rb.constraints & RigidbodyConstraints.FreezePositionX) != 0) v.x = 0;
            if ((rb.constraints & RigidbodyConstraints.FreezePositionY) != 0) v.y = 0;
            if ((rb.constraints & RigidbodyConstraints.FreezePositionZ) != 0) v.z = 0;
            return v;
        }

        static IEnumerable<Collider> GetComponents(this Rigidbody rb) { return rb.gameObject.components.OfType<Collider>().ToList(); }

        static void Enter(Collider a, Collider b)
        {
            bool trigger = a.isTrigger || b.isTrigger;
            foreach (var (self, other) in new[] { (a, b), (b, a) })
                foreach (var c in self.gameObject.components.OfType<MonoBehaviour>().ToList())
                    if (trigger) Engine.Send(c, "OnTriggerEnter", other);
                    else Engine.Send(c, "OnCollisionEnter", new Collision { gameObject = other.gameObject });
        }

        /// <summary>Distance between the two shapes; below zero they overlap.</summary>
        static float Gap(Collider a, Collider b)
        {
            if (a is SphereCollider sa && b is SphereCollider sb) return (sa.Center - sb.Center).magnitude - sa.radius - sb.radius;
            if (a is SphereCollider s) return SphereBox(s, b);
            if (b is SphereCollider s2) return SphereBox(s2, a);
            var d = Overlaps(a, b);
            float least = Math.Min(d.x, Math.Min(d.y, d.z));
            return -least;
        }

        static float SphereBox(SphereCollider s, Collider box)
        {
            Vector3 c = s.Center, bc = box.Center, h = box.Half;
            var closest = new Vector3(Clamp(c.x, bc.x - h.x, bc.x + h.x), Clamp(c.y, bc.y - h.y, bc.y + h.y), Clamp(c.z, bc.z - h.z, bc.z + h.z));
            return (c - closest).magnitude - s.radius;
        }

        static float Clamp(float v, float min, float max) { return v < min ? min : v > max ? max : v; }

        /// <summary>Overlap of the two boxes (a sphere as its box) along each axis.</summary>
        static Vector3 Overlaps(Collider a, Collider b)
        {
            Vector3 d = a.Center - b.Center, h = a.Half + b.Half;
            return new Vector3(h.x - Math.Abs(d.x), h.y - Math.Abs(d.y), h.z - Math.Abs(d.z));
        }

        static void PushOut(Rigidbody rb, Collider mine, Collider other)
        {
            var o = Overlaps(mine, other);
            var d = mine.Center - other.Center;
            var push = Vector3.zero;
            var v = rb.velocity;
            if (o.x <= o.y && o.x <= o.z) { push.x = d.x >= 0 ? o.x : -o.x; v.x = 0; }
            else if (o.y <= o.z) { push.y = d.y >= 0 ? o.y : -o.y; v.y = 0; }
            else { push.z = d.z >= 0 ? o.z : -o.z; v.z = 0; }
            rb.transform.position += push;
            rb.velocity = v;
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            float best = float.MaxValue;
            // Trigger colliders are always skipped; Unity hits them by default, as
            // Physics.queriesHitTriggers starts true.
            foreach (var c in Colliders().Where(c => !c.isTrigger))
            {
                // The direction is used as given, so for a direction not of length 1 the distance
                // is not in world units; Unity normalizes the direction first.
                float t = c is SphereCollider s ? RaySphere(origin, direction, s) : RayBox(origin, direction, c);
                if (t >= 0 && t <= maxDistance && t < best)
                {
                    best = t;
                    hitInfo = new RaycastHit { collider = c, distance = t };
                }
            }
            return best != float.MaxValue;
        }

        static float RaySphere(Vector3 o, Vector3 d, SphereCollider s)
        {
            var m = o - s.Center;
            if (m.magnitude <= s.radius) return -1;
            float b = m.x * d.x + m.y * d.y + m.z * d.z, c = m.x * m.x + m.y * m.y + m.z * m.z - s.radius * s.radius;
            float disc = b * b - c;
            return disc < 0 ? -1 : -b - (float)Math.Sqrt(disc);
        }

        static float RayBox(Vector3 o, Vector3 d, Collider box)
        {
            Vector3 min = box.Center - box.Half, max = box.Center + box.Half;
            if (o.x > min.x && o.x < max.x && o.y > min.y && o.y < max.y && o.z > min.z && o.z < max.z) return -1;
            float near = 0, far = float.MaxValue;
            foreach (var (oi, di, lo, hi) in new[] { (o.x, d.x, min.x, max.x), (o.y, d.y, min.y, max.y), (o.z, d.z, min.z, max.z) })
            {
                if (Math.Abs(di) < 1e-8f) { if (oi < lo || oi > hi) return -1; continue; }
                float t1 = (lo - oi) / di, t2 = (hi - oi) / di;
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            return near <= far ? near : -1;
        }
    }
}
