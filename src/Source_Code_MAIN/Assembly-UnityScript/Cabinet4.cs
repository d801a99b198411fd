/*
 * Drives a networked cabinet door that swings about its local Z axis. Interact and the lock
 * methods run on the calling client and broadcast Photon RPCs to all clients. Each client then
 * toggles state and animates the door in a coroutine. The opening and closing coroutines share the
 * timer field, so a reversal mid-swing continues from the current angle, and each loop exits once
 * state flips. The lock methods send their RPCs in a fixed order because RPCInteract refuses to
 * close a locked door and does nothing once permaLocked is set.
 */
using UnityEngine;
using System.Collections;

public class Cabinet4 : MonoBehaviour
{
	public bool state = false;
	public GameObject cabClose;
	public GameObject cabOpen;
	
	public HingeJoint hinge;
	public PhotonView netView;
	
	public bool locked;
	public bool dadLocked;
	
	public PhotonNetworkManager netManager;
	public GameObject actionText;
	public GameObject lockSound;
	
	public Vector3 rotPoint;
	public Quaternion startRot;
	public Quaternion targetRot;
	public int dir;
	public int dir2 = 1;
	public bool useX;
	public bool useY;
	public float turnAng = 92;
	public Cabinet2 dependentC;
	
	int startDir;
	/// <summary>
	/// Swing progress shared by both directions. Opening raises it to just above 0.55 and closing
	/// lowers it below -0.10. Rotation uses timer*3, which Lerp clamps, so the door is fully open
	/// from about 0.33 on.
	/// </summary>
	float timer;
	
	public bool debugIf;
	public bool permaLocked;
	
	public void  Start (){
		netView = GetComponent<PhotonView>();
		actionText = GameObject.Find("ActionText");
		netManager = GameObject.Find("NetworkManager").GetComponent<PhotonNetworkManager>();
		
		rotPoint = transform.position;
		if (useY) {
			rotPoint.y -= dir2;
		}
		if (useX)
		{
			rotPoint.x -= dir2;
		}
		startRot = transform.rotation;
		
		startDir = dir;
		}
	
	public void  Interact ( GameObject inputObj  ){
		if (PhotonNetwork.connected && !permaLocked) {
			// The viewer's position in cabinet space. When locked, an x at or below 0.15 counts as
			// the locked side, and anything beyond that may still open the door.
			Vector3 point = transform.InverseTransformPoint(Camera.main.transform.position);
			
			// Offline, the main camera may not belong to the acting player, so the nearer of
			// DadCam and BabyCam is used.
			if (PhotonNetwork.offlineMode) {
				Vector3 inputCamWorld = new Vector3();
				Vector3 dadPos = GameObject.Find("DadCam").transform.position;
				Vector3 babyPos = GameObject.Find("BabyCam").transform.position;
				if (Vector3.Distance(dadPos, transform.position) < Vector3.Distance(babyPos, transform.position)) {
					inputCamWorld = dadPos;
				}
				else {
					inputCamWorld = babyPos;
				}
				
				point = transform.InverseTransformPoint(inputCamWorld);
			}
			if (dependentC) {
				// With a dependent cabinet, this one may open only while the dependent is closed,
				// but an open one can still be closed.
				if (!dependentC.state || state) {
					if (locked && point.x <= 0.15f)
						actionText.SendMessage("ActionDone", "This Cabinet is Locked");
					else {
						netView.RPC("RPCInteract", PhotonTargets.All, point);
					}
				}
				else {
					actionText.SendMessage("ActionDone", "You can't open this cabinet!");
				}
			}
			else {
				if (locked && point.x <= 0.15f)
					actionText.SendMessage("ActionDone", "This Cabinet is Locked");
				else {
					netView.RPC("RPCInteract", PhotonTargets.All, point);
				}
			}
		}
		}
	
	[PunRPC]
	public IEnumerator  RPCInteract ( Vector3 input  ){
		// If the cabinet is permanently locked, then don't do anything when called
		if (!permaLocked) {
			// State is flipped first, so a running loop for the other direction sees the change
			// and stops.
			state = !state;
			if (state) {
				if (!locked || input.x > 0.15f) {
					if (cabOpen)
						Instantiate(cabOpen, transform.position, transform.rotation);
					gameObject.tag = "Close";
					// Dir becomes the negation of its starting value. For example, startDir 1 and
					// turnAng 92 give a -92 degree turn about local Z.
					dir = -startDir;
					targetRot = startRot * Quaternion.Euler(0, 0, turnAng*dir);
					while(timer <= 0.55f && state) {
						transform.rotation = Quaternion.Lerp(startRot, targetRot, timer * 3);
						timer+=Time.deltaTime;
						yield return null;
					}
				}
				else {
					actionText.SendMessage("ActionDone", "This Cabinet is Locked");
					// Undo the toggle so state still matches the closed door.
					state = !state;
				}
			}
			else {
				if (!locked) {
					gameObject.tag = "Open";
					var snd = false;
					while(timer >= -0.10f && !state) {
						transform.rotation = Quaternion.Lerp(startRot, targetRot, timer * 3);
						timer-=Time.deltaTime;
						// The close sound plays once, when timer drops below 0.15, which is 0.45
						// of the way along the turn.
						if (timer < 0.15 && !snd) {
							if (cabClose) 
								Instantiate(cabClose, transform.position, transform.rotation);
							snd = true;
						}
						yield return null;
					}
				}
				else {
					actionText.SendMessage("ActionDone", "This Cabinet is Locked");
					state = !state;
				}
			}
	  }
	}
	
	public void  DadInteract (){
		netView.RPC("RPCDadInteract" , PhotonTargets.All);
		}
	
	[PunRPC]
	public IEnumerator  RPCDadInteract (){
		// Same animation as RPCInteract, but with no lock or permaLocked checks.
		state = !state;
		if (state) {
			if (cabOpen)
				Instantiate(cabOpen, transform.position, transform.rotation);
			gameObject.tag = "Close";
			
			dir = -startDir;
			targetRot = startRot * Quaternion.Euler(0, 0, turnAng*dir);
			while(timer <= 0.55f && state) {
				transform.rotation = Quaternion.Lerp(startRot, targetRot, timer * 3);
				timer+=Time.deltaTime;
				yield return null;
			}
		}
		else {
			gameObject.tag = "Open";
			var snd = false;
			while(timer >= -0.10f && !state) {
				transform.rotation = Quaternion.Lerp(startRot, targetRot, timer * 3);
				timer-=Time.deltaTime;
				
				if (timer < 0.15 && !snd) {
					if (cabClose)
						Instantiate(cabClose, transform.position, transform.rotation);
					snd = true;
				}
				yield return null;
			}
		}
		}
	
	public void  LockCabinet (){
		if (PhotonNetwork.connected) {
			
			// Change to CLOSED state if its open
			if (state) {
				Vector3 point = transform.InverseTransformPoint(Camera.main.transform.position);
				netView.RPC("RPCInteract", PhotonTargets.All, point);
			}
			// Sent after the close RPC because RPCInteract will not close a door once locked is
			// true.
			netView.RPC("RPCLockCabinet", PhotonTargets.All);
		}
		}
	
	public void  UnlockCabinet (){
		if (PhotonNetwork.connected) {
			// Unlocking goes first so the following open RPC is not turned away by the lock check.
			netView.RPC("RPCUnlockCabinet", PhotonTargets.All);
			
			// Change to OPEN state if its close
			if (!state) {
				Vector3 point = transform.InverseTransformPoint(Camera.main.transform.position);
				netView.RPC("RPCInteract", PhotonTargets.All, point);
			}
		}
		}
	
	public void  PermaLockCabinet (){
		if (PhotonNetwork.connected) {
			// Change to CLOSE state if its open
			if (state) {
				Vector3 point = transform.InverseTransformPoint(Camera.main.transform.position);
				netView.RPC("RPCInteract", PhotonTargets.All, point);
			}
			// Sent last because RPCInteract ignores every call once permaLocked is set, which
			// would leave an open door open.
			netView.RPC("RPCPermaLockCabinet", PhotonTargets.All);
		}
		}
	
	[PunRPC]
	public void  RPCUnlockCabinet (){
		if (locked) {
			locked = false;
			dadLocked = false;
			// Removes the 9-character suffix " (Locked)" that the lock RPCs append.
			gameObject.name = gameObject.name.Substring(0, gameObject.name.Length - 9);
			
		}
		}
	
	[PunRPC]
	public void  RPCLockCabinet (){
		// Both flags must be clear, so repeated lock calls neither append a second suffix nor
		// replay the sound.
		if ((!locked) && (!dadLocked)) {
			locked = true;
			dadLocked = true;
			gameObject.name += " (Locked)";
			Instantiate(lockSound, transform.position, transform.rotation);
			
		}
		}
	
	[PunRPC]
	public void  RPCPermaLockCabinet (){
		if ((!locked) && (!dadLocked)) {
			locked = true;
			dadLocked = true;
			permaLocked = true;
			gameObject.name += " (Locked)";
			Instantiate(lockSound, transform.position, transform.rotation);
		}
		}
}
