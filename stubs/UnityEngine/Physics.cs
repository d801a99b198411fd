// Stand-in for Unity's physics scene (UnityEngine.Physics, RaycastHit, Collision, ControllerColliderHit,
// LayerMask): each fixed step Rigidbodies move by their velocity and overlapping colliders get
// OnTrigger/OnCollision Enter, Stay and Exit, a hard enough hit breaks joints; raycasts and sphere casts hit the
// boxes and spheres.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public Vector3 point { get; internal set; }
        public float distance { get; internal set; }
        /// <summary>
        /// Always the collider's transform here, whereas Unity's RaycastHit.transform gives the
        /// attached Rigidbody's transform when the hit collider has one.
        /// </summary>
        public Transform transform => collider?.transform;
    }

    public class Collision
    {
        public Collider collider { get; internal set; }
        public Vector3 relativeVelocity { get; internal set; }
        /// <summary>
        /// Both come from the collider here; in Unity, Collision.gameObject and Collision.transform
        /// refer to the Rigidbody's object when the other collider has one.
        /// </summary>
        public GameObject gameObject => collider.gameObject;
        public Transform transform => collider.transform;
    }

    public class ControllerColliderHit
    {
        public Collider collider { get; internal set; }
        public Vector3 moveDirection { get; internal set; }
    }

    public struct LayerMask
    {
        static readonly string[] builtIn = { "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI" };
        /// <summary>
        /// Only the built-in layer names are known, so a layer named in the project's settings
        /// gives -1 here, where Unity returns its index.
        /// </summary>
        public static int NameToLayer(string layerName) => layerName == null ? -1 : Array.IndexOf(builtIn, layerName);
    }

    public static partial class Physics
    {
        // Pairs touching at the last step, keyed by the two instance IDs (lower first) and whether it is a trigger contact.
        static Dictionary<(int, int, bool), (Collider a, Collider b)> touching = new Dictionary<(int, int, bool), (Collider, Collider)>();

        static Physics() { Engine.Resetting += () => touching.Clear(); }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask) =>
            Cast(origin, direction, 0, out hitInfo, maxDistance, layerMask);

        public static bool SphereCast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask) =>
            Cast(origin, direction, radius, out hitInfo, maxDistance, layerMask);

        static int cachedAt = -1;
        static Collider[] colliders;
        static Rigidbody[] rigidbodies;

        static IEnumerable<Collider> Colliders()
        {
            if (cachedAt != Engine.changes)
            {
                var active = Engine.SceneObjects().Where(g => g.activeInHierarchy).ToList();
                colliders = active.SelectMany(g => g.components.OfType<Collider>()).ToArray();
                rigidbodies = active.SelectMany(g => g.components.OfType<Rigidbody>()).ToArray();
                cachedAt = Engine.changes;
            }
            return colliders.Where(c => c.enabled);
        }

        static Vector3 Velocity(Collider c) => c.attachedRigidbody?.velocity ?? (c as CharacterController)?.velocity ?? Vector3.zero;

        static partial void Step(float dt)
        {
            Colliders();
            // Any frozen position axis stops movement on all three axes here, whereas Unity
            // freezes only the axes that are set.
            foreach (var rb in rigidbodies)
                if (!rb.isKinematic && (rb.constraints & RigidbodyConstraints.FreezePosition) == 0)
                    rb.transform.position += rb.velocity * dt;

            // Contacts only produce messages: nothing pushes overlapping bodies apart, as Unity's
            // solver would, so they keep moving through one another.
            var all = Colliders().ToArray();
            var bodies = all.Select(c => c.attachedRigidbody).ToArray();
            var shapes = all.Select(Shape).ToArray();
            var now = new Dictionary<(int, int, bool), (Collider a, Collider b)>();
            for (int i = 0; i < all.Length; i++)
                for (int j = i + 1; j < all.Length; j++)
                {
                    Collider a = all[i], b = all[j];
                    if (bodies[i] is null && bodies[j] is null && !(a is CharacterController) && !(b is CharacterController)) continue;
                    if (ReferenceEquals(a.gameObject, b.gameObject) || (bodies[i] is not null && ReferenceEquals(bodies[i], bodies[j])) || !Overlap(shapes[i], shapes[j])) continue;
                    if (a.GetInstanceID() > b.GetInstanceID()) (a, b) = (b, a);
                    now[(a.GetInstanceID(), b.GetInstanceID(), a.isTrigger || b.isTrigger)] = (a, b);
                }

            var last = touching;
            touching = now;
            foreach (var (key, (a, b)) in last)
                if (!now.ContainsKey(key) && a.TakesPart && b.TakesPart) Tell(a, b, key.Item3, "Exit");
            foreach (var (key, (a, b)) in now)
            {
                if (!key.Item3 && !last.ContainsKey(key)) { Break(a, b, dt); Break(b, a, dt); }
                Tell(a, b, key.Item3, last.ContainsKey(key) ? "Stay" : "Enter");
            }
        }

        // A hit on a body with joints: its force is the other body's momentum stopped in one step. Each joint whose
        // break force it exceeds is removed, and the body's object gets OnJointBreak with that force.
        static void Break(Collider self, Collider other, float dt)
        {
            GameObject go = self.attachedRigidbody?.gameObject ?? self.gameObject;
            // The break force is estimated as momentum stopped in one step, whereas Unity compares
            // the force its solver actually applies to the joint.
            float force = (Velocity(other) - Velocity(self)).magnitude * (other.attachedRigidbody?.mass ?? 0) / dt;
            foreach (var joint in go.GetComponents<Joint>())
                if (force > joint.breakForce)
                {
                    Object.Destroy(joint);
                    Messages.Send(go, "OnJointBreak", force, false);
                }
        }

        static void Tell(Collider a, Collider b, bool trigger, string phase)
        {
            Send(a, b, trigger, phase);
            Send(b, a, trigger, phase);
        }

        // Sends the message to the collider's object and, if it is another one, to its rigidbody's object.
        static void Send(Collider self, Collider other, bool trigger, string phase)
        {
            string method = (trigger ? "OnTrigger" : "OnCollision") + phase;
            object arg = trigger ? other : new Collision { collider = other, relativeVelocity = Velocity(other) - Velocity(self) };
            GameObject go = self.gameObject, bodyGo = self.attachedRigidbody?.gameObject;
            if (go.activeInHierarchy) Messages.Send(go, method, arg, false);
            if (bodyGo != null && bodyGo != go && bodyGo.activeInHierarchy) Messages.Send(bodyGo, method, arg, false);
        }

        public static Vector3 gravity = new Vector3(0, -9.81f, 0);

        // Puts a controller that sank into a solid collider below its middle back on top of it.
        internal static bool Land(CharacterController mover)
        {
            bool landed = false;
            foreach (var c in Colliders())
            {
                if (c.isTrigger || c.transform.IsChildOf(mover.transform) || !Overlap(mover, c)) continue;
                mover.Shape(out var cm, out var hm, out _);
                c.Shape(out var cc, out var hc, out _);
                float top = cc.y + hc.y;
                if (top > cm.y) continue;
                mover.transform.position += new Vector3(0, top - (cm.y - hm.y), 0);
                landed = true;
            }
            return landed;
        }

        internal static void ControllerHits(CharacterController mover, Vector3 motion)
        {
            foreach (var c in Colliders())
                if (!c.isTrigger && !c.transform.IsChildOf(mover.transform) && Overlap(mover, c) && mover.TakesPart)
                    Messages.Send(mover.gameObject, "OnControllerColliderHit",
                        new ControllerColliderHit { collider = c, moveDirection = motion.normalized }, false);
        }

        static (Vector3 center, Vector3 half, float radius) Shape(Collider c)
        {
            c.Shape(out var center, out var half, out float radius);
            return (center, half, radius);
        }

        static bool Overlap(Collider a, Collider b) => Overlap(Shape(a), Shape(b));

        static bool Overlap((Vector3, Vector3, float) a, (Vector3, Vector3, float) b)
        {
            var (ca, ha, ra) = a;
            var (cb, hb, rb) = b;
            if (ra >= 0 && rb >= 0) return (ca - cb).sqrMagnitude <= (ra + rb) * (ra + rb);
            if (ra >= 0) return SphereTouchesBox(ca, ra, cb, hb);
            if (rb >= 0) return SphereTouchesBox(cb, rb, ca, ha);
            Vector3 d = Collider.Abs(ca - cb);
            return d.x <= ha.x + hb.x && d.y <= ha.y + hb.y && d.z <= ha.z + hb.z;
        }

        static bool SphereTouchesBox(Vector3 c, float r, Vector3 boxCenter, Vector3 half)
        {
            Vector3 d = c - boxCenter;
            Vector3 nearest = new Vector3(Mathf.Clamp(d.x, -half.x, half.x), Mathf.Clamp(d.y, -half.y, half.y), Mathf.Clamp(d.z, -half.z, half.z));
            return (d - nearest).sqrMagnitude <= r * r;
        }

        // A sphere cast is a ray against the shapes grown by its radius. Shapes that hold the origin are not hit.
        static bool Cast(Vector3 origin, Vector3 direction, float grow, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = default;
            Vector3 dir = direction.normalized;
            if (dir == Vector3.zero) return false;
            float best = maxDistance;
            foreach (var c in Colliders())
            {
                if ((layerMask & (1 << c.gameObject.layer)) == 0 || !RayHits(c, origin, dir, grow, out float t) || t > best) continue;
                best = t;
                hitInfo = new RaycastHit { collider = c, point = origin + dir * t, distance = t };
            }
            return hitInfo.collider != null;
        }

        static bool RayHits(Collider c, Vector3 o, Vector3 d, float grow, out float t)
        {
            c.Shape(out var center, out var half, out float r);
            t = 0;
            if (r >= 0)
            {
                r += grow;
                Vector3 oc = o - center;
                float b = Vector3.Dot(oc, d), cc = oc.sqrMagnitude - r * r, disc = b * b - cc;
                if (cc <= 0 || disc < 0) return false;
                t = -b - (float)Math.Sqrt(disc);
                return t >= 0;
            }
            float tMin = float.NegativeInfinity, tMax = float.PositiveInfinity;
            for (int i = 0; i < 3; i++)
            {
                float h = half[i] + grow, lo = center[i] - h, hi = center[i] + h;
                if (Math.Abs(d[i]) < 1e-8f)
                {
                    if (o[i] < lo || o[i] > hi) return false;
                    continue;
                }
                float t1 = (lo - o[i]) / d[i], t2 = (hi - o[i]) / d[i];
                tMin = Math.Max(tMin, Math.Min(t1, t2));
                tMax = Math.Min(tMax, Math.Max(t1, t2));
            }
            t = tMin;
            return tMin >= 0 && tMin <= tMax;
        }
    }
}
