/*
 * Runs the smoke-detector battery chore. StartChore adds " (Needs Battery)" to the object's name
 * and starts the Beep loop, which keeps flashing and beeping while hasBattery is false. A battery
 * use goes through UseInteract, which is broadcast as RPCUseInteract when connected. A matching
 * battery name leads to BatteryReplace. On the dad's client it also shows the completion notice,
 * rewards the holder if the local player owns it, and removes the battery and this component.
 * BatteryReplace sets hasBattery, restores the name and toggles the chore, directly offline or
 * through RPCBatteryReplace on all clients.
 */
using UnityEngine;
using System.Collections;
using PhotonHashtable = ExitGames.Client.Photon.Hashtable;
using System.Linq;

[System.Serializable]
public class SmokeDectector : MonoBehaviour {

	public Renderer rend;
	public Material lightOnMat;
	public Material lightOffMat;
	public GameObject beepSound;
	public float beepTime = 30.0f;
	public bool hasBattery;
	public GameObject gameStateController;

	public int choreNumber;
	public bool isChore;
	public bool isDone;

	//Action Texts
	public GameObject bigAction;
	public GameObject smallAction;
	public GameObject smallerAction;

	//Photon shit
	PhotonView netView;
	PhotonNetworkManager netManager;

	//Start Function
	void Start () {
		netView = GetComponent<PhotonView>();
		bigAction = GameObject.Find("CenterBig");
		smallAction = GameObject.Find("CenterSmall");
		smallerAction = GameObject.Find("CenterSmaller");
		netManager = GameObject.Find("NetworkManager").GetComponent<PhotonNetworkManager>();
	}

	/// <summary>
	/// Each pass lights material slot 1 for 0.25 s and then turns it off for 0.25 s. Starting with
	/// count 2 gives three flashes, then an 8.5 s pause before a new burst of three. hasBattery is
	/// checked at the start of each pass, so the pass after a battery goes in ends the loop.
	/// </summary>
	IEnumerator Beep (int count) {

		//If it has a battery, it won't beep
		if(hasBattery == false) {
			Material[] mats = rend.materials;

			//Beep!
			mats[1] = lightOnMat;
			Instantiate (beepSound, transform.position, transform.rotation);
			rend.materials = mats;

			yield return new WaitForSeconds(0.25f);

			mats[1] = lightOffMat;
			rend.materials = mats;

			yield return new WaitForSeconds(0.25f);

			if(count > 0)
				StartCoroutine("Beep", count - 1);
			else {
				yield return new WaitForSeconds(8.5f);

				StartCoroutine("Beep", 2);
			}
		}

	}

	public void StartChore () {
		//Make smoke detector beep
		StartBeeping ();
		gameObject.name += " (Needs Battery)";
	}

	public void StartBeeping () {
		StartCoroutine(Beep(2));
	}

	/// <summary>
	/// The name check drops the last five characters of input[0] before comparing. When connected,
	/// each client makes that check in RPCUseInteract instead.
	/// </summary>
	public void UseInteract (string[] input) {
		if(PhotonNetwork.connected)
			netView.RPC ("RPCUseInteract", PhotonTargets.All, new object[]{input[0], input[1]});
		else if(input[0].Substring(0, input[0].Length - 5) == "Smoke Detector Battery")
			BatteryReplace();
	}

	[PunRPC]
	public void RPCUseInteract (string input1, string input2) {
		//if batterey we are interacting with is the objects
		if(input1.Substring(0, input1.Length - 5) == "Smoke Detector Battery") {

			//replace battery
			BatteryReplace();

			//call notification if dad
			if(netManager.isDad == true) {
				bigAction.SendMessage("ActionDone", "Chore Complete!");
				bigAction.SendMessage("PlaySound", 0);

				//give points to battery holder
				string holdName = input2;
				GameObject holdObj = GameObject.Find(holdName);
				if(holdObj.GetComponent<PhotonView>().owner.ID == PhotonNetwork.player.ID) {
					holdObj.SendMessage("RandomPowerUp");
					holdObj.GetComponent<DadPowerUps>().ChangeScore(3);
				}


				//destroy battery and this script
				Destroy(this);
				PhotonNetwork.Destroy(GameObject.Find(input1));
			}
		}
	}

	public void BatteryReplace () {
		if(PhotonNetwork.connected)
			netView.RPC ("RPCBatteryReplace", PhotonTargets.All);
		else {
			if(!hasBattery) {
				hasBattery = true;
				gameObject.name = "Smoke Detector";

				if(isChore)
					gameStateController.SendMessage("ToggleChore", choreNumber);
			}
		}
	}

	[PunRPC]
	public void RPCBatteryReplace () {
		if(!hasBattery) {
			hasBattery = true;
			gameObject.name = "Smoke Detector";
			if(isChore)
				gameStateController.SendMessage("ToggleChore", choreNumber);

		}
	}
}
