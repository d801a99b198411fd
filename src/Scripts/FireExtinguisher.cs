/*
 * Runs a sprayer that, while switched on and until its 15 seconds of life are spent, raycasts up
 * to 60 units forward and tells any hit baby-named object, on all clients, to put out its fire.
 */
using UnityEngine;

[System.Serializable]
public class FireExtinguisher : MonoBehaviour {

	
	public bool held;
	public GameObject laserEffect;
	public bool isOn;
	public PhotonView netView;
	public GameObject spraySound;
	public float life = 15;
	public void Start () {
		netView = GetComponent<PhotonView>();
	}

	public void Update()
	{
		// life counts down separately on each client where isOn is set; once it reaches 0 the
		// effect and sound turn off even though isOn stays true.
		if (isOn && life > 0) {
			life -= Time.deltaTime;
			RaycastHit hit = new RaycastHit();	
			if (Physics.Raycast (transform.position, transform.forward, out hit, 60, 219417857)) {
				// Matches only names 9 characters long that start with "Bab".
				if(hit.collider.gameObject.name.Length == 9 && hit.collider.transform.gameObject.name.Substring(0, Mathf.Clamp(hit.collider.transform.gameObject.name.Length, 0, 3)) == "Bab")
				{
					print ("why");
					hit.collider.transform.gameObject.GetComponent<PhotonView>().RPC("FireOff", PhotonTargets.All);
				}
				else print (hit.collider.transform.gameObject.name);
			}
			spraySound.SetActive(true);
		}
		else
		{
			spraySound.SetActive(false);
			laserEffect.SetActive(false);
		}
	}

	public void ButtonDown()
	{
		// The else binds to the inner if, so a held extinguisher toggles on whether the effect is
		// currently showing.
		if(held)
			if (laserEffect.activeSelf) netView.RPC ("TurnOffRPC", PhotonTargets.All);
		else netView.RPC ("TurnOnRPC", PhotonTargets.All);
	}

	[PunRPC]
	public void TurnOnRPC()
	{
		laserEffect.SetActive(true);
		isOn = true;
	}

	[PunRPC]
	public void TurnOffRPC()
	{
		laserEffect.SetActive(false);
		isOn = false;
	}
}
