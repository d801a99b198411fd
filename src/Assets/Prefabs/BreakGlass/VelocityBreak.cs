/*
 * Breaks a networked object that collides while moving faster than breakVelocity: every client
 * plays the break sound, and the master client asks the object's owner to swap it for breakObj.
 */
using UnityEngine;

[System.Serializable]
public class VelocityBreak : MonoBehaviour {

	public float breakVelocity;
	public GameObject breakSound;
	public GameObject breakObj;

	bool spawned;

	void OnCollisionEnter (Collision col) {

		if(GetComponent<Rigidbody>().velocity.magnitude > breakVelocity) {

			//If this is a glass challenge
			if(GameObject.Find("GlassChallenge"))
				GameObject.Find("GlassChallenge").SendMessage("RemoveObj", gameObject);
			
			Instantiate(breakSound, transform.position, transform.rotation);

			// spawned stops repeat broadcasts from later collisions that arrive before the network
			// destroy lands.
			if (PhotonNetwork.isMasterClient && !spawned) {
				spawned = true;
				GetComponent<PhotonView>().RPC ("RPCDestroy", PhotonTargets.All);
			}

		}

	}

	[PunRPC]
	public void RPCDestroy () {
		if(GetComponent<PhotonView>().isMine) {
			PhotonNetwork.Destroy(gameObject);
			PhotonNetwork.Instantiate(breakObj.name, transform.position, transform.rotation, 0);
		}
	}

}
