// TEMPORARY skeleton of the game classes that src/ uses and does not hold: each is replaced by its real file.



public class ChallengeManager : UnityEngine.MonoBehaviour {}

public class RpcChat : UnityEngine.MonoBehaviour {}

public class eu : UnityEngine.MonoBehaviour {} public class ChoreItem : UnityEngine.MonoBehaviour {} public class CatchHandler : UnityEngine.MonoBehaviour {} public class DisableLights : UnityEngine.MonoBehaviour {} public class Interactable : UnityEngine.MonoBehaviour { public virtual void Start(){} public virtual void RPCInteract(){} public virtual void Interact(UnityEngine.GameObject g){} } public class NetworkMovement : UnityEngine.MonoBehaviour {} public class TasedEffect : UnityEngine.MonoBehaviour {} public class Level : UnityEngine.MonoBehaviour {}
