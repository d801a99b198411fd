/*
 * Pickup that, on interaction, sends a boost message to a named object, choosing the effect from
 * its own base name, and broadcasts the use to all clients. Start appends the view ID to the
 * object name, and RPCInteract strips it off again, so Start must run before any interaction
 * arrives.
 */
using System;

[Serializable]
public class Enhancer : UnityEngine.MonoBehaviour
{
	public bool destruct;

	private UnityEngine.GameObject baby;

	public PhotonView netView;

	public virtual void Awake()
	{
		transform.GetChild(0).gameObject.name = "pills";
	}

	public virtual void Start()
	{
		netView = GetComponent<PhotonView>();
		destruct = true;
		// For example, view ID 12 turns "Health Pack" into "Health Pack00012". IDs up to 99999
		// keep the suffix at exactly five characters.
		gameObject.name = gameObject.name + netView.viewID.ToString("00000");
	}

	public virtual void Interact(string input)
	{
		// When offline, nothing is sent and the pickup stays.
		if (PhotonNetwork.connected)
		{
			netView.RPC("RPCInteract", PhotonTargets.All, new object[1]
			{
				input
			});
		}
	}

	[PunRPC]
	public virtual void RPCInteract(string input)
	{
		string packName = gameObject.name.Substring(0, gameObject.name.Length - 5);
		if (enabled)
		{
			baby = UnityEngine.GameObject.Find(input);
			if (packName.Equals("Health Pack"))
			{
				baby.SendMessage("RestoreHealth");
			}
			else if (packName.Equals("Stamina Pack"))
			{
				baby.SendMessage("unlimitedStamina");
			}
			else if (packName.Equals("Jump Pack"))
			{
				baby.SendMessage("tripleBabyJump");
			}
			else if (packName.Equals("Speed Pack"))
			{
				baby.SendMessage("boostSpeed");
			}
			else if (packName.Equals("Bulk Pack"))
			{
				baby.SendMessage("bulkBabyUp");
			}
			// A name that matches no pack sends nothing, but the pickup is still destroyed.
			if (destruct)
			{
				UnityEngine.Object.Destroy(gameObject);
			}
		}
	}
}
