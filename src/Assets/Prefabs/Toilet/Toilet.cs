/*
 * Toilet that flips on each networked interaction: RPCInteract toggles state and the water object,
 * then rotates the object at 90 degrees per second for as long as state holds. Opening adds
 * deltaTime to timer until 0.5 s (about 45 degrees) and then sends another RPC that closes it.
 * Closing runs timer back to 0 before restoring the Flush tag, and the tag is cleared while open.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Toilet : MonoBehaviour {

	public bool state;
	public float timer;

	public GameObject flushSound;

	public PhotonView netView;

	public GameObject waterObj;

	// Use this for initialization
	void Start () {
		netView = GetComponent<PhotonView>();
	}

	public void Interact (GameObject inputObj) {
		if(PhotonNetwork.connected)
			netView.RPC("RPCInteract", PhotonTargets.All);
	}

	[PunRPC]
	public IEnumerator RPCInteract () {
		state = !state;
		waterObj.SendMessage("Interact");


		if(state == true) {
			gameObject.tag = "Untagged";
			if(flushSound)
				Instantiate(flushSound, transform.position, transform.rotation);
			while (timer < 0.5f && state == true) {
				transform.RotateAround(transform.position, transform.forward, Time.deltaTime * 90);
				timer += Time.deltaTime;
				yield return null;
			}

			if(state == true)
				netView.RPC("RPCInteract", PhotonTargets.All);
		}

		if(state == false) {
			while (timer > 0 && state == false) {
				transform.RotateAround(transform.position, transform.forward, Time.deltaTime * -90);
				timer -= Time.deltaTime;
				yield return null;
			}

			gameObject.tag = "Flush";
		}
	}
}
