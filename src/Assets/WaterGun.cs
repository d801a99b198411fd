/*
 * Sprays water while switched on: each frame it uses up water and pushes and sickens any baby the
 * forward ray hits; switching on and off goes to all clients by RPC.
 */
using UnityEngine;

[System.Serializable]
public class WaterGun : MonoBehaviour {
	
	public bool held = false;
	public GameObject waterEffect;
	public float waterLength;
	public bool isOn = false;
	public float waterAmount = 10;
	public PhotonView netView;
	public bool isSkimmer;

	public void Start () {
		netView = GetComponent<PhotonView> ();	
		waterEffect.SetActive(false);
	}
	
	public void Update () {
		if (isOn) {
			if (waterAmount > 0) {
		waterAmount -= Time.deltaTime;
			// Running dry calls ButtonDown, which sends the off RPC if held; with the default of
			// 10, spraying lasts about ten seconds.
			if (waterAmount <= 0) ButtonDown();
		RaycastHit hit;
		Debug.DrawRay(transform.position,transform.forward*waterLength,Color.green);
	  	if(Physics.Raycast(transform.position, transform.forward , out hit, 	waterLength, 1100110001)){
		if(hit.collider.gameObject.GetComponent(typeof(BabyStats))) {
			// Skips the holder's own root object.
			if (hit.collider.gameObject == transform.root.gameObject) return;
			hit.collider.gameObject.GetComponent<ImpactReceiver>().AddImpact(transform.forward, 5);
			hit.collider.gameObject.GetComponent<BabyStats>().sickness += Time.deltaTime;
		}
	}
	}
	}
}

	public void ButtonDown () {
	if (held) {
		// Toggles based on whether the effect is currently active.
		if (waterEffect.activeSelf) 
				netView.RPC("TurnOffRPC", PhotonTargets.All);
				else 
				netView.RPC("TurnOnRPC", PhotonTargets.All);
			}
	}

	[PunRPC]
	public void TurnOnRPC () {
		// Skimmers never switch on or off here.
		if (isSkimmer) return;
		if (waterAmount <= 0) return;
			waterEffect.SetActive(true);
			isOn = true;
	}

	[PunRPC]
	public void TurnOffRPC () {
		if (isSkimmer) return;
		waterEffect.SetActive(false);
		isOn = false;
	}
	
}
