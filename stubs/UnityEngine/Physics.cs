// Stand-in for the Unity engine (see README.md): rigidbodies, box colliders, their messages and raycasts.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool useGravity = true;
        [NonSerialized] internal Vector3 pending;

        public Quaternion rotation { get => transform.rotation; set => transform.rotation = value; }

        /// <summary>
        /// With no mass, Force acts like Acceleration (force times Engine.Tick) and Impulse like
        /// VelocityChange (force as is), whereas Unity divides Force and Impulse by the body's
        /// mass.
        /// </summary>
        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) =>
            pending += mode == ForceMode.Force || mode == ForceMode.Acceleration ? force * Engine.Tick : force;
    }

    public class Collider : Component
    {
        public bool isTrigger;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);

        internal Vector3 min => transform.position + center - size * 0.5f;
        internal Vector3 max => transform.position + center + size * 0.5f;
    }

    public class Collision
    {
        internal Collision(GameObject gameObject) => this.gameObject = gameObject;

        public GameObject gameObject { get; }
        public Transform transform => gameObject.transform;
    }

    public struct Ray
    {
        public Vector3 origin, direction;
    }

    public struct RaycastHit
    {
        public Vector3 point;
    }

    public static class Physics
    {
        internal static HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();

        /// <summary>
        /// Skips trigger colliders, unlike Unity, whose default query settings let raycasts hit
        /// triggers; as in Unity, a box that contains the origin is not hit.
        /// </summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            bool found = false;
            var dir = direction.normalized;
            foreach (var c in Engine.All<BoxCollider>().Where(c => !c.isTrigger))
            {
                Vector3 lo = c.min, hi = c.max;
                if (Overlap(lo, hi, origin, origin).Min() > 0)
                {
                    continue;
                }
                float near = 0, far = maxDistance;
                if (Slab(origin.x, dir.x, lo.x, hi.x, ref near, ref far) && Slab(origin.y, dir.y, lo.y, hi.y, ref near, ref far) && Slab(origin.z, dir.z, lo.z, hi.z, ref near, ref far))
                {
                    maxDistance = near;
                    hitInfo.point = origin + dir * near;
                    found = true;
                }
            }
            return found;
        }

        static bool Slab(float origin, float dir, float lo, float hi, ref float near, ref float far)
        {
            if (Math.Abs(dir) < 1e-8f)
            {
                return origin >= lo && origin <= hi;
            }
            float t1 = (lo - origin) / dir, t2 = (hi - origin) / dir;
            near = Math.Max(near, Math.Min(t1, t2));
            far = Math.Min(far, Math.Max(t1, t2));
            return near <= far;
        }

        static float[] Overlap(Vector3 minA, Vector3 maxA, Vector3 minB, Vector3 maxB) => new[]
        {
            Math.Min(maxA.x - minB.x, maxB.x - minA.x), Math.Min(maxA.y - minB.y, maxB.y - minA.y), Math.Min(maxA.z - minB.z, maxB.z - minA.z),
        };

        internal static void Simulate()
        {
            foreach (var body in Engine.All<Rigidbody>())
            {
                body.velocity += body.pending + (body.useGravity ? new Vector3(0, -9.81f, 0) * Engine.Tick : Vector3.zero);
                body.pending = Vector3.zero;
                body.transform.position += body.velocity * Engine.Tick;
            }
            var cols = Engine.All<BoxCollider>();
            var bodies = cols.Select(c => c.GetComponentInParent<Rigidbody>()).ToArray();
            var now = new HashSet<(BoxCollider, BoxCollider)>();
            var messages = new List<(BoxCollider, BoxCollider, string)>();
            for (int i = 0; i < cols.Length; i++)
            {
                for (int j = i + 1; j < cols.Length; j++)
                {
                    BoxCollider a = cols[i], b = cols[j];
                    if (bodies[i] == bodies[j])
                    {
                        continue;
                    }
                    var d = Overlap(a.min, a.max, b.min, b.max);
                    if (d.Min() <= -0.001f)
                    {
                        continue;
                    }
                    bool trigger = a.isTrigger || b.isTrigger;
                    // Only a solid pair with exactly one Rigidbody is separated; two bodies pass
                    // through each other, unlike Unity, which resolves contacts between them.
                    if (!trigger && (bodies[i] == null || bodies[j] == null) && d.Min() > 0)
                    {
                        PushOut(bodies[i] ?? bodies[j], bodies[i] ? a : b, bodies[i] ? b : a, d);
                    }
                    now.Add((a, b));
                    if (!touching.Contains((a, b)))
                    {
                        // Solid pairs get only OnCollisionEnter; there is no OnCollisionStay or
                        // OnCollisionExit, both of which Unity sends.
                        messages.Add((a, b, trigger ? "OnTriggerEnter" : "OnCollisionEnter"));
                    }
                    else if (trigger)
                    {
                        messages.Add((a, b, "OnTriggerStay"));
                    }
                }
            }
            foreach (var (a, b) in touching)
            {
                if (!now.Contains((a, b)) && (a.isTrigger || b.isTrigger) && Alive(a) && Alive(b))
                {
                    messages.Add((a, b, "OnTriggerExit"));
                }
            }
            touching = now;
            foreach (var (a, b, message) in messages)
            {
                Deliver(a, b, message);
                Deliver(b, a, message);
            }
        }

        static bool Alive(Collider c) => !c.destroyed && c.gameObject.active;

        static void PushOut(Rigidbody body, BoxCollider moving, BoxCollider fixedBox, float[] d)
        {
            int k = d[0] <= d[1] && d[0] <= d[2] ? 0 : d[1] <= d[2] ? 1 : 2;
            var mine = Axes(moving.min + moving.max);
            float sign = mine[k] < Axes(fixedBox.min + fixedBox.max)[k] ? -1 : 1;
            var move = new float[3];
            move[k] = sign * d[k];
            body.transform.position += new Vector3(move[0], move[1], move[2]);
            var v = Axes(body.velocity);
            if (v[k] * sign < 0)
            {
                v[k] = 0;
            }
            body.velocity = new Vector3(v[0], v[1], v[2]);
        }

        static float[] Axes(Vector3 v) => new[] { v.x, v.y, v.z };

        static void Deliver(BoxCollider self, BoxCollider other, string message)
        {
            var body = self.GetComponentInParent<Rigidbody>();
            var otherBody = other.GetComponentInParent<Rigidbody>();
            object arg = message == "OnCollisionEnter" ? new Collision(otherBody ? otherBody.gameObject : other.gameObject) : other;
            foreach (var target in new[] { self.gameObject, body ? body.gameObject : null }.Where(g => g != null).Distinct())
            {
                foreach (var mb in target.GetComponents<MonoBehaviour>())
                {
                    if (Engine.Live(mb))
                    {
                        Engine.Send(mb, message, arg);
                    }
                }
            }
        }
    }
}
