// TEMPORARY skeleton: replaced by stubs/Boo, stubs/StandardAssets, stubs/ThirdParty, stubs/Steam, stubs/UnityEngine/Network.cs
namespace UnityEngine { public class HostData {} public enum MasterServerEvent { HostListReceived } }
namespace Boo.Lang.Runtime { public static class RuntimeServices {} }
namespace UnityScript.Lang { public class Array {} }
namespace UnityStandardAssets.ImageEffects { public class Bloom : UnityEngine.MonoBehaviour {} public class SunShafts : UnityEngine.MonoBehaviour {} public class ScreenOverlay : UnityEngine.MonoBehaviour {} public class DepthOfField : UnityEngine.MonoBehaviour {} public class Antialiasing : UnityEngine.MonoBehaviour {} }
public class SSAOPro : UnityEngine.MonoBehaviour {} public class SimpleSmoothMouseLook : UnityEngine.MonoBehaviour {}
