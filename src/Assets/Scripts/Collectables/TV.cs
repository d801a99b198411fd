/*
 * Switches a networked screen between its starting and camera materials, toggling a linked camera
 * object and tag on every client through a Photon RPC.
 */
using System;
using UnityEngine;

[System.Serializable]
public class TV : Interactable
{
	public Material[] normMats;
	public Material[] camMats;
	public PhotonView netView;

	public MeshRenderer rend;

	public bool state;
	public GameObject babyCam;
	public override void Start() {
		netView = this.GetComponent<PhotonView>();
		rend = this.GetComponent<MeshRenderer>();
		// Saves the starting materials, replacing any inspector value, so switching off can
		// restore them.
		normMats = this.rend.materials;
	}

	public override void	Interact(GameObject inputObj){
		// Sends to all clients, the sender included, so the toggle runs everywhere.
		netView.RPC("RPCInteract", PhotonTargets.All);
	}

	[PunRPC] public override void RPCInteract() { //toggle between normal and camera materials
		// Flips rather than sets, so clients stay matched only if each one runs every call.
		this.state = !this.state;
		if (this.state) {
			this.rend.materials = camMats;
			this.babyCam.SetActive (true);
			// The tag names the action the next interaction will perform.
			this.gameObject.tag = "Turn Off";
		}
		else {	
			this.rend.materials = normMats;
			this.babyCam.SetActive (false);
			this.gameObject.tag = "Turn On";
			}
	
	}
}
