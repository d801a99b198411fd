// Stand-in for ExitGames.Client.Photon.Hashtable (Photon's property table) and for PUN classic's Photon namespace,
// which the game only names in its usings.
namespace ExitGames.Client.Photon
{
    public class Hashtable : System.Collections.Generic.Dictionary<object, object> { }
}

namespace Photon
{
    public class PunBehaviour : UnityEngine.MonoBehaviour { }
}
