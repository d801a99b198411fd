// TEMPORARY skeleton: replaced by stubs/UnityEngine/Rendering.cs and Audio.cs
namespace UnityEngine {
 public class Camera : Behaviour {} public class Light : Behaviour {} public class Renderer : Component {} public class MeshRenderer : Renderer {} public class SkinnedMeshRenderer : Renderer {}
 public class Material : Object {} public class Shader : Object {} public class Sprite : Object {} public class RenderTexture : Object {} public struct Resolution {} public class OcclusionPortal : Component {}
 public class Animator : Behaviour {} public class AudioSource : Behaviour {} public class AudioClip : Object {} public class AudioListener : Behaviour {} public class ParticleSystem : Component {} public struct Rect {}
}
