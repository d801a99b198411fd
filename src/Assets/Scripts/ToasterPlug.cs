/*
 * Plug that is pinned to plugTrans each frame while isPlugged is set. PlugIn sets it, and UnPlug
 * clears it. UnPlug runs on all clients when someone interacts, or locally once the plug is more
 * than 4 units from the toaster.
 */
using UnityEngine;

[System.Serializable]
public class ToasterPlug : MonoBehaviour {

	public Rigidbody rb;
	public bool isPlugged;
	public Transform plugTrans;

	public Rigidbody prevBone;
	public Transform toaster;

	// Use this for initialization
	void Start () {
		rb = GetComponent<Rigidbody>();
	}

	public void Interact (Transform inputObj) {
		GetComponent<PhotonView>().RPC("RPCInteract2", PhotonTargets.All);
	}

	[PunRPC]
	public void RPCInteract2 () {
		UnPlug();
	}

	// Update is called once per frame
	void Update () {
		if(isPlugged == true) {
			transform.position = plugTrans.position + plugTrans.forward * 0.15f + Vector3.up * 0.071f;
			transform.rotation = plugTrans.rotation * Quaternion.Euler(-90, 0, 0);

			//allow toaster to keep momentum
			prevBone.velocity += (rb.position - prevBone.position);

			if(Vector3.Distance(transform.position, toaster.position) > 4) {
				Debug.Log("Unplugged for Distance!");
				UnPlug();
			}
		}
	}

	public void PlugIn (Transform input) {
		plugTrans = input;
		isPlugged = true;
	}

	public void UnPlug () {
		plugTrans = null;
		isPlugged = false;
	}
}
