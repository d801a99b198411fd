// TEMPORARY skeleton: replaced by stubs/UnityEngine/Physics.cs
namespace UnityEngine {
 public class Collider : Component {} public class BoxCollider : Collider {} public class SphereCollider : Collider {} public class CharacterController : Collider {}
 public class Rigidbody : Component {} public class Collision {} public class ControllerColliderHit {} public class HingeJoint : Component {} public class SpringJoint : Component {}
 public struct RaycastHit {} public struct JointSpring {} public enum RigidbodyConstraints { None } public enum ForceMode { Force } public struct LayerMask {}
}
