/*
 * A networked candy that, when used, has every client restore the named baby's stamina and remove
 * the candy.
 */
using UnityEngine;
using System;
using Boo.Lang.Runtime;

[System.Serializable]
public class Candy : MonoBehaviour
{
	public Material[] mats;
	GameObject baby;

	public MeshRenderer currentMesh;
	PhotonView netView;
	public Candy ()
	{
	}

	// Use this for initialization
	void Awake()
	{
	}

	void Start()
	{
		netView = GetComponent<PhotonView> ();
		// The view ID is padded to five digits, so 12 becomes 00012, and each candy gets a
		// distinct name.
		gameObject.name = RuntimeServices.op_Addition (gameObject.name, netView.viewID.ToString ("00000"));
		currentMesh.material = mats [UnityEngine.Random.Range (0, mats.Length)];
	}

	public virtual void Interact (string input)
	{
		if (PhotonNetwork.connected) {
			// Sent to all clients, including this one; when offline, nothing happens.
			netView.RPC ("RPCInteract", PhotonTargets.All, input);
		}
	}

	[PunRPC]
	public virtual void RPCInteract (string input)
	{
		if (enabled) {
			baby = GameObject.Find (input);
			baby.SendMessage ("restoreStamina");
			Destroy (gameObject);
		}
	}

	public virtual void Main ()
	{
	}

}
