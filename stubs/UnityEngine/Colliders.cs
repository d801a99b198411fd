// Stand-in for Unity's physics components (Collider, BoxCollider, SphereCollider, CharacterController,
// Rigidbody, Joint, HingeJoint, SpringJoint): colliders are boxes or spheres in world space, a Rigidbody moves by
// its velocity, a CharacterController moves where it is told; joints hold their values until a hit breaks them.
using System;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;

        public Rigidbody attachedRigidbody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parentT)
                {
                    var rb = t.gameObject.GetComponent<Rigidbody>();
                    if (rb != null) return rb;
                }
                return null;
            }
        }

        internal bool TakesPart => enabled && !destroyed && gameObject != null && gameObject.activeInHierarchy;

        // The shape in world space: a sphere when radius >= 0, else a box of half size `half` (rotation ignored).
        internal virtual void Shape(out Vector3 center, out Vector3 half, out float radius)
        {
            center = transform.position; half = Vector3.zero; radius = -1;
        }

        internal static Vector3 Abs(Vector3 v) => new Vector3(Math.Abs(v.x), Math.Abs(v.y), Math.Abs(v.z));
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        internal override void Shape(out Vector3 c, out Vector3 half, out float radius)
        {
            c = transform.TransformPoint(center);
            half = Abs(Vector3.Scale(size, transform.lossyScale)) * 0.5f;
            radius = -1;
        }
    }

    public class SphereCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;

        internal override void Shape(out Vector3 c, out Vector3 half, out float r)
        {
            Vector3 s = Abs(transform.lossyScale);
            c = transform.TransformPoint(center);
            r = radius * Math.Max(s.x, Math.Max(s.y, s.z));
            half = new Vector3(r, r, r);
        }
    }

    // The capsule is taken as a box of its radius and height.
    public class CharacterController : Collider
    {
        public Vector3 center;
        public float height = 2;
        public float radius = 0.5f;
        public Vector3 velocity { get; private set; }
        public bool isGrounded { get; private set; }

        internal override void Shape(out Vector3 c, out Vector3 half, out float r)
        {
            c = transform.TransformPoint(center);
            half = Abs(Vector3.Scale(new Vector3(radius, Math.Max(height / 2, radius), radius), transform.lossyScale));
            r = -1;
        }

        // Moves without being blocked but by the ground it lands on, then tells the mover about each solid
        // collider it overlaps.
        public void Move(Vector3 motion)
        {
            if (!TakesPart) return;
            transform.position += motion;
            isGrounded = motion.y <= 0 && Physics.Land(this);
            velocity = Time.deltaTime > 0 ? motion / Time.deltaTime : Vector3.zero;
            Physics.ControllerHits(this, motion);
        }
    }

    public enum RigidbodyConstraints { None = 0, FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126 }
    public enum ForceMode { Impulse = 1 }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public Vector3 angularVelocity;
        public float mass = 1;
        public bool isKinematic;
        public bool useGravity = true;
        public RigidbodyConstraints constraints;
        public float maxAngularVelocity = 7;
        public float sleepThreshold = 0.005f;

        public Vector3 position { get => transform.position; set => transform.position = value; }
        public Quaternion rotation { get => transform.rotation; set => transform.rotation = value; }

        public void AddForce(Vector3 force, ForceMode mode) => velocity += force / mass;
    }

    public struct JointSpring
    {
        public float targetPosition;
    }

    // A joint breaks when a hit's force exceeds its break force (see Physics).
    public class Joint : Component
    {
        public float breakForce = float.PositiveInfinity;
    }

    public class HingeJoint : Joint
    {
        public JointSpring spring;
    }

    public class SpringJoint : Joint { }
}
