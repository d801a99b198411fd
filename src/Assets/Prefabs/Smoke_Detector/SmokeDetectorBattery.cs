/*
 * Battery for the smoke-detector chore: on start it finds the HUD texts and sends StartChore to
 * the object named "Smoke Detector". The first interaction on the dad's client then shows the
 * chore-started notice and the instruction text.
 */
using UnityEngine;

[System.Serializable]
public class SmokeDetectorBattery : MonoBehaviour {

	public PhotonNetworkManager netManager;
	public bool choreStarted = false;

	public GameObject bigAction;
	public GameObject smallAction;

	// Use this for initialization
	void Start () {
		netManager = GameObject.Find("NetworkManager").GetComponent<PhotonNetworkManager>();
		bigAction = GameObject.Find("CenterBig");
		smallAction = GameObject.Find("CenterSmall");

		//Start chore with smoke dectector
		GameObject.Find("Smoke Detector").SendMessage("StartChore");
	}
	
	public void Interact (Transform inputObj) {

		if(!choreStarted && netManager.isDad == true) {
			choreStarted = true;
			bigAction.SendMessage("ActionDone", "Chore Started");
			bigAction.SendMessage("PlaySound", 0);
			
			smallAction.SendMessage("ActionDone", "Put battery in smoke detector");
		}
	}
}
