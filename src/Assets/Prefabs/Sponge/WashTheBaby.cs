using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;

[System.Serializable]
public class WashTheBaby : MonoBehaviour {

	//Challenge Variables
	public bool soapIsWet;
	public GameObject wetEffect;
	public Grab pickUpScript;
	public int challengeId;

	//Chore Variables
	bool choreStarted;
	bool choreCompleted;

	GameObject bigAction;
	GameObject smallAction;
	PhotonNetworkManager netManager;

	SendObjMessage curWater;

	//if we want to use script on sponge too, but generalize it to use with both sponge and soap batteries
	public bool isSponge;
	public string message = "Wet the soap! Wash the Baby!";

	// Use this for initialization
	void Start () {
		bigAction = GameObject.Find("CenterBig");
		smallAction = GameObject.Find("CenterSmall");
		netManager = GameObject.Find("NetworkManager").GetComponent<PhotonNetworkManager>();
	}

	void PickUp () {

		// Only the first pickup announces the chore. Challenge runs skip the notices.
		if(!choreStarted) {
			choreStarted = true;

			//If we aren't doing a challenge (just playing)
			if(!GameObject.Find("ChallengeManager")) {
				bigAction.SendMessage("ActionDone", "Chore Started");

				smallAction.SendMessage("ActionDone", message);

				bigAction.SendMessage("PlaySound", 0);
			}
		}

	}

	//pour water on object
	void Update () {

		// Checked every frame while in water, because the water may start flowing after the object
		// has entered it.
		if(soapIsWet == false && curWater && curWater.hasWater) {
			MakeWet();
		}
		
	}

	void MakeWet () {
		soapIsWet = true;

		// soapIsWet guards this, so the prefix is added only once.
		gameObject.name = "Wet " + gameObject.name;

		//show particles
		wetEffect.SetActive(true);
	}

	public void CompleteChore () {
		//make sure always dad and never done twice
		if(netManager.isDad == true && !choreCompleted) {

			//If we have a challenge referee
			if(GameObject.Find("ChallengeManager"))
				GameObject.Find("ChallengeManager").GetComponent<ChallengeManager>().FinishChallenge(challengeId);


			bigAction.SendMessage("ActionDone", "Chore Completed");
			netManager.playerObj.SendMessage("RandomPowerUp");
			bigAction.SendMessage("PlaySound", 0);

			choreCompleted = true;
		}
	}

	//Detect sponge water triggers
	void OnTriggerEnter (Collider other) {
		// Layer 4 is Unity's built-in Water layer. Only water objects that carry SendObjMessage
		// count.
		if(other.gameObject.layer == 4 && other.gameObject.GetComponent<SendObjMessage>()) {
			curWater = other.gameObject.GetComponent<SendObjMessage>();
		}
	}
	
	void OnTriggerExit (Collider other) {
		if(other.gameObject.layer == 4 && other.gameObject.GetComponent<SendObjMessage>()) {
			// Leaving any water trigger clears curWater, even if another water volume still
			// overlaps.
			curWater = null;
		}
	}

	void OnCollisionEnter (Collision other) {

		GameObject objectTouched = other.collider.gameObject;

		// Both branches check the name length before calling Substring, which would throw on
		// shorter names.
		if(!isSponge) {
			//Get Hit for Soap version
			if(objectTouched.name.Length >= 4 && objectTouched.name.Substring(0, 4) == "Baby" && objectTouched.GetComponent<FirstPersonController>()) {
				if(soapIsWet)
					CompleteChore();

				// Sent on every soap hit on a baby, wet or dry. Only a wet hit completes the
				// chore.
				objectTouched.GetComponent<PhotonView>().RPC("GasolineClean", PhotonTargets.All);
			}
		} else {
			//Get Hit for Sponger Version
			if(objectTouched.name.Length >= 7 && objectTouched.name.Substring(0, 7) == "Classic" && choreCompleted == false && soapIsWet == true && netManager.isDad == true) {
				
				//If we have a challenge referee
				if(GameObject.Find("ChallengeManager"))
					GameObject.Find("ChallengeManager").GetComponent<ChallengeManager>().FinishChallenge(challengeId);
				else {
				
					bigAction.SendMessage("ActionDone", "Chore Completed");
					bigAction.SendMessage("PlaySound", 0);

					//give points to sponge holder
					string holdName = pickUpScript.holding;
					GameObject holdObj = GameObject.Find(holdName);
					// Only the owner of the holding object awards points, so they are given once.
					if(holdObj.GetComponent<PhotonView>().owner.ID == PhotonNetwork.player.ID) {
						holdObj.SendMessage("RandomPowerUp");
						holdObj.GetComponent<DadPowerUps>().ChangeScore(3);
					}

					// Destroy takes effect at the end of the frame, so choreCompleted blocks
					// further hits before then.
					choreCompleted = true;
					Destroy(gameObject);
				}
				
			}
		}
	}
}
