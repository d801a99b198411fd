/*
 * Explodes the toaster when it is plugged in and inside water: Update spawns the kill trigger and
 * both sounds and shows the smoke. The trigger callbacks track water by keeping the last layer-4
 * collider that carries SendObjMessage, and leaving any such collider clears it.
 */
using UnityEngine;

[System.Serializable]
public class ToasterExplode : MonoBehaviour {

	public GameObject explosionKillTrigger;
	public ToasterPlug plugScript;
	public GameObject explodeSound;
	public GameObject shockSound;

	public bool inWater;
	public bool exploded;
	
	public SendObjMessage curWater;
	public GameObject smokeEffect;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(!exploded && plugScript.isPlugged && curWater && curWater.hasWater) {
			Instantiate(explosionKillTrigger, transform.position, transform.rotation);
			Instantiate(explodeSound, transform.position, transform.rotation);
			Instantiate(shockSound, transform.position, transform.rotation);
			
			smokeEffect.SetActive(true);

			// exploded is never reset, so the toaster explodes only once.
			exploded = true;
		}
	}

	void OnTriggerEnter (Collider other) {
		if(other.gameObject.layer == 4 && other.gameObject.GetComponent<SendObjMessage>()) {
			curWater = other.gameObject.GetComponent<SendObjMessage>();
		}
	}

	void OnTriggerExit (Collider other) {
		if(other.gameObject.layer == 4 && other.gameObject.GetComponent<SendObjMessage>()) {
			curWater = null;
		}
	}
}
