/*
 * Makes an object holdable in a player's left hand and passes held and released states on to
 * whichever item component it carries. Interact sets the item's held flag and sends RPCInteract,
 * which finds the player by name, picks a hold point and tells the player about the item; Grab
 * then sends RPCGrab to freeze and parent the object to that point, so Interact has to run first.
 * Drop clears the item flags locally and sends RPCDrop, which undoes the grab on all clients.
 * Players are told apart by the first three letters of their names, "Dad" or "Bab".
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class LeftHand : MonoBehaviour {

	Rigidbody rb;
	public Transform babyHoldPos;
	public Transform dadHoldPos;
	public Transform curHoldPos;
	public bool held;
	public PhotonView netView;
	public Collider mainCol;
	public Collider triggerCol;
	public int startLayer;
	public bool changeName = true;
	public Material[] seeThroughMats;
	public string[] blockNames;
	public Color[] blockColors;
	public bool addNetID = true;
	public Grenade grenade;
	public Turrent turrent;
	public KidCar kidCar;
	public WaterGun waterGun;
	public Blaster blast;
	public Taser taser;
	public Swinger swinger;
	public BabyRestrainy restrainy;
	public LaserLight laser;
	public Tablet tablet;
	public FireExtinguisher fireEx;

	public bool aimable;
	public DOFHelper dofHelper;
	public Transform lookCam;

	GameObject actionText;
	public bool isSkimmer;
	public bool kineticAtStart;
	public PhotonNetworkManager netManager;

	public void Start () {
		netManager = GameObject.Find ("NetworkManager").GetComponent<PhotonNetworkManager> ();
		if (aimable)
			dofHelper = GameObject.Find ("DOFHelper").GetComponent<DOFHelper> ();
		actionText = GameObject.Find ("ActionText");
		// The name always loses its last 7 characters below, so appending 7 here keeps it whole
		// when changeName is false; otherwise a name such as "Blaster(Clone)" becomes "Blaster".
		if (!changeName)
			gameObject.name += "1234567";
		rb = GetComponent<Rigidbody> ();
		netView = GetComponent<PhotonView> ();
		startLayer = gameObject.layer;
		gameObject.name = gameObject.name.Substring(0, gameObject.name.Length - 7);
		// Appends the view ID padded to five digits, so 1001 gives "Blaster01001"; RPCInteract
		// cuts these 5 characters off again for its message.
		if ( addNetID)
			gameObject.name += netView.viewID.ToString("00000");
		if(kineticAtStart) rb.isKinematic = true;
	}

	public void LateUpdate()
	{
		if(held)
		{
			// A kid car held by a baby is not pinned to the hold point; in every other held case
			// the object is.
			if((!kidCar) || kidCar.dad)
			transform.localPosition = Vector3.zero;
			if (aimable && lookCam ) {
				if(!isSkimmer)
				{
					RaycastHit hit = new RaycastHit();	
					// Aimable items point at whatever the look camera's ray hits within 1000 units
					// and keep their rotation when nothing is hit; skimmers instead turn smoothly
					// toward the camera's forward.
					if (Physics.Raycast (lookCam.position, lookCam.forward, out hit, 1000, 85199873)) {
						transform.rotation = Quaternion.LookRotation (hit.point - transform.position);
					}
				}

				if(isSkimmer)
					transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(lookCam.forward), 5 * Time.deltaTime);
			}
			else if((!kidCar) || kidCar.dad)
				transform.localRotation = Quaternion.identity;
		}
	}

	public void Interact(Transform input)
	{

		// In game mode 4 a dad cannot pick up items: the action text is cleared and nothing else
		// happens.
		if(input.gameObject.name.Substring(0, 3) == "Dad" && netManager.curGameMode == 4)
		{
			actionText.SendMessage ("ActionDone", "");
			return;
		}
		if (blast)
			if (!held || input.gameObject.name.Substring(0, 3) == "Dad") {
				blast.held = true;
				mainCol.enabled = false;
			}

		if(laser)
			if(!held || input.gameObject.name.Substring(0, 3) == "Dad")
				laser.held = true;
		if(fireEx)
			if(!held || input.gameObject.name.Substring(0, 3) == "Dad")
				fireEx.held = true;

		if(taser)
			if(!held || input.gameObject.name.Substring(0, 3) == "Dad")
				taser.held = true;

		if(tablet)
			if(!held || input.gameObject.name.Substring(0, 3) == "Dad")
				tablet.held = true;
		
		if(waterGun)
			if(!held || input.gameObject.name.Substring(0, 3) == "Dad")
				waterGun.held = true;

		if(swinger)
			if(!held || input.gameObject.name.Substring(0, 3) == "Dad")
				swinger.held = true;

		if(grenade)
			if(!held || input.gameObject.name.Substring(0, 3) == "Dad")
			{
				grenade.held = true;
				grenade.player = input;
			}

		if(turrent)
			if(!held || input.gameObject.name.Substring(0, 3) == "Dad")
			{
				turrent.held = true;
				turrent.player = input.gameObject;
				turrent.playerStartPos = input;
			}
		if(kidCar)
		if(!held && input.gameObject.name.Substring(0, 3) != "Dad")
		{
			kidCar.held = true;
			kidCar.gameObject.GetComponent<PhotonView>().RequestOwnership();
			kidCar.GetComponent<PhotonView> ().RPC ("SetHeld", PhotonTargets.All, input.gameObject.name, false);
		}
		else if(kidCar && input.gameObject.name.Substring(0, 3) == "Dad")
		{
			kidCar.gameObject.GetComponent<PhotonView>().RequestOwnership();
			netView.RPC ("RPCInteract", PhotonTargets.All, input.gameObject.name);
			kidCar.GetComponent<PhotonView> ().RPC ("SetUnHeld", PhotonTargets.All);
			kidCar.held = true;
			kidCar.GetComponent<PhotonView> ().RPC ("SetHeld", PhotonTargets.All, input.gameObject.name, true);
		}

		if(restrainy)
			if(!held || input.gameObject.name.Substring(0, 3) == "Dad")
		{
			restrainy.held = true;
			// Only a dad's grabber gets a targeting component, which ClawGrab needs to find a
			// baby.
			if(input.gameObject.name.Substring(0, 3) == "Dad")
				restrainy.dadHeld = GameObject.Find(input.name).GetComponent<DadItemTargeting>();
		}

		// The dad car branch already sent RPCInteract, so a car with dad set is skipped here;
		// nothing is sent when not connected.
		if(!kidCar)
		{
			if(PhotonNetwork.connected) netView.RPC ("RPCInteract", PhotonTargets.All, input.gameObject.name);
		}
		else if(PhotonNetwork.connected && !kidCar.dad)
			netView.RPC ("RPCInteract", PhotonTargets.All, input.gameObject.name);
	}


	[PunRPC]
	public IEnumerator RPCInteract (string inputName ) {
		// Runs on every client and finds the player by the name passed in, so the player needs the
		// same name on each client.
		Transform input = GameObject.Find (inputName).transform;

		if (!held) {
			if (aimable)
				lookCam = input.GetChild (0);
			if (input.gameObject.name.Substring (0, 3) == "Bab") {
				curHoldPos = input.FindDeepChild ("LeftBabyHoldPos");
				input.gameObject.SendMessage ("SetLeftItem", transform.gameObject.name);
			}
			else {
				curHoldPos = input.FindDeepChild ("LeftDadHoldPos");
				input.gameObject.SendMessage ("SetLeftItem", transform.gameObject.name);
			}
		} 
		else if (input.gameObject.name.Substring (0, 3) == "Dad") {
			GameObject baby = null;
			if (aimable)
				lookCam = GameObject.Find (inputName).transform.GetChild (0);
			// The current holder is taken from the object's root, or from the car's player for a
			// kid car, and told to drop the item.
			if(!kidCar)
				baby = transform.root.gameObject;
			else
				baby = kidCar.player;
			baby.SendMessage ("DropLeftItem");
			// Only the baby's own client shows the message; the name minus its 5-digit view ID
			// names the item.
			if(baby.GetComponent<PhotonView>().isMine) actionText.SendMessage ("ActionDone", "Your Daddy took the " + gameObject.name.Substring(0, gameObject.name.Length - 5));
			curHoldPos = input.FindDeepChild ("LeftDadHoldPos");
			// Waits one frame so SetLeftItem comes after the frame in which the baby was told to
			// drop the item.
			yield return null;
			input.gameObject.SendMessage ("SetLeftItem", transform.gameObject.name);
		}
	}

	public void Grab()
	{
		if(PhotonNetwork.connected) netView.RPC ("RPCGrab", PhotonTargets.All);
	}
	[PunRPC]
	public void RPCGrab()
	{
		// A car held by a baby keeps its physics; anything else stops syncing its rigidbody, goes
		// kinematic and is parented at zero offset under the curHoldPos set in RPCInteract.
		held = true;
		if(!kidCar || kidCar.dad)
		{
			GetComponent<NetworkMovementRB>().enabled = false;
			rb.isKinematic = true;
			if(mainCol)
				mainCol.isTrigger = true;
			if(!kidCar)
				rb.constraints = RigidbodyConstraints.FreezeAll;
			if(triggerCol)
				triggerCol.enabled = true;
			transform.SetParent(curHoldPos);
			transform.localPosition = Vector3.zero;
			transform.localRotation = Quaternion.identity;
		}
	}

	public void Drop(Vector3 input)
	{
		if(taser)
			taser.held = false;

		if(tablet)
			tablet.held = false;

		if(blast)
		{
			blast.held = false;
			mainCol.enabled = true;
		}
		if(laser)
		{
			laser.held = false;
			// Laser and extinguisher are switched off on all clients when dropped.
			laser.GetComponent<PhotonView>().RPC("TurnOffRPC", PhotonTargets.All);
		}
		if(grenade)
		{
			grenade.held = false;
			grenade.player = null;
		}
		if(turrent)
		{
			turrent.held = false;
			// Gives movement back to the player who was using the turret.
			turrent.player.GetComponent<UnityStandardAssets.Characters.FirstPerson.FirstPersonController>().haltInput = false;
			turrent.player.GetComponent<UnityStandardAssets.Characters.FirstPerson.FirstPersonController>().allowTurning = false;
			turrent.player = null;
		}

		if(waterGun)
			waterGun.held = false;

		if(swinger)
			swinger.held = false;

		if(kidCar)
		{
			kidCar.held = false;
			// Dropping a car a baby was driving releases it and sets dad to true.
			if(!kidCar.dad)
			{
				kidCar.SetUnHeld ();
				kidCar.dad = true;
			}
		}
		if(fireEx)
		{
			fireEx.held = false;
			fireEx.GetComponent<PhotonView>().RPC("TurnOffRPC", PhotonTargets.All);
		}
		if(restrainy)
		{
			restrainy.held = false;
			restrainy.dadHeld = null;
		}

		if(PhotonNetwork.connected) netView.RPC ("RPCDrop", PhotonTargets.All, input);
	}

	public void ChangeMaterials()
	{
		// Replaces all of the renderer's materials with seeThroughMats.
		GetComponent<Renderer>().materials = seeThroughMats;
	}

	[PunRPC]
	public void RPCDrop(Vector3 input)
	{
		if(blast)
			blast.held = false;

		if(restrainy)
		{
			restrainy.held = false;
			restrainy.dadHeld = null;
		}

		if(!kidCar)
		rb.constraints = RigidbodyConstraints.None;

		held = false;
		// Undoes RPCGrab: layer, colliders, physics and parent go back to free-object settings
		// before NetworkMovementRB syncs the object again.
		this.gameObject.layer = startLayer;

		if(mainCol)
			mainCol.isTrigger = false;

		if(triggerCol)
			triggerCol.enabled = false;

		rb.isKinematic = false;
		transform.parent = null;
		// A zero input keeps the current position; either way the object is lifted 0.05 up, so a
		// drop at (1, 0, 2) ends at (1, 0.05, 2).
		if (input != Vector3.zero)
			transform.position = input;
		Vector3 raisedPos = transform.position;
		raisedPos.y = transform.position.y + .05f;
		transform.position = raisedPos;

		GetComponent<NetworkMovementRB>().enabled = true;
	}	
}
