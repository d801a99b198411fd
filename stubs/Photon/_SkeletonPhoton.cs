// TEMPORARY skeleton: replaced by stubs/Photon/*.cs
public class PhotonView : UnityEngine.Behaviour {} public class PhotonPlayer {} public class PhotonStream {} public struct PhotonMessageInfo {} public class PunRPC : System.Attribute {} public class RoomInfo {}
namespace Photon { public class PunBehaviour : UnityEngine.MonoBehaviour {} }
namespace ExitGames.Client.Photon { public class Hashtable {} }
