/*
 * Rotates a cabinet door through coroutines, turning it turnAng degrees about its local y axis
 * from the rotation stored in Start and lerping back to close. A private timer is shared by the
 * opening and closing coroutines, so reversing mid-swing resumes from the current angle. Interact
 * acts only while connected. It requires the lock check to pass and the linked Cabinet2 to be
 * closed, then sends RPCInteract to all clients. DadInteract sends RPCDadInteract, which bypasses
 * those checks. LockCabinet and UnlockCabinet send their RPCs in an order that lets the checks in
 * RPCInteract succeed.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class Cabinet3 : MonoBehaviour
{
	public Cabinet3()
	{
		dir2 = 1;
		// The door swings 92 degrees by default.
		turnAng = 92;
	}
	
	public bool state;
	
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
	
	public int dir2;
	
	public bool useX;
	
	public bool useY;
	
	public float turnAng;
	
	public Cabinet2 dependentC;
	
	private int startDir;
	
	private float timer;
	
	public bool debugIf;

	public virtual void Start()
	{
		netView = GetComponent<PhotonView>();
		actionText = GameObject.Find("ActionText");
		netManager = GameObject.Find("NetworkManager").GetComponent<PhotonNetworkManager>();
		rotPoint = transform.position;
		if (useY)
			rotPoint.y = rotPoint.y - dir2;
		if (useX)
			rotPoint.x = rotPoint.x - dir2;
		startRot = transform.rotation;
		// startDir holds the inspector dir. Every opening uses -startDir, so the door always opens
		// the same way.
		startDir = dir;
	}

	public virtual void Interact(GameObject inputObj)
	{
		if (PhotonNetwork.connected)
		{
			Vector3 inputCamLocal = transform.InverseTransformPoint(Camera.main.transform.position);
			if (PhotonNetwork.offlineMode)
			{
				Vector3 inputCamWorld = default(Vector3);
				Vector3 dadPos = GameObject.Find("DadCam").transform.position;
				Vector3 babyPos = GameObject.Find("BabyCam").transform.position;
				if (Vector3.Distance(dadPos, transform.position) < Vector3.Distance(babyPos, transform.position))
					inputCamWorld = dadPos;
				else
					inputCamWorld = babyPos;
				inputCamLocal = transform.InverseTransformPoint(inputCamWorld);
			}
			// The linked Cabinet2 must be closed before this door can open. An open door here can
			// always be closed past this gate.
			if (dependentC)
			{
				if (!dependentC.state || state)
				{
					// A locked door can still be opened when the camera's local y exceeds 0.15.
					if (!locked || inputCamLocal.y > 0.150f)
						netView.RPC("RPCInteract", PhotonTargets.All, new object[] {inputCamLocal});
					else
						actionText.SendMessage("ActionDone", "This Cabinet is Locked");
				}
				else
					actionText.SendMessage("ActionDone", "You can\'t open this cabinet!");
			}
			else
			{
				if (!locked || inputCamLocal.y > 0.150f)
					netView.RPC("RPCInteract", PhotonTargets.All, new object[] {inputCamLocal});
				else
					actionText.SendMessage("ActionDone", "This Cabinet is Locked");
			}
		}
	}

	[PunRPC]
	public virtual IEnumerator RPCInteract(Vector3 input)
	{
		// The early flip picks the opening or closing branch, and a refusal flips it back.
		state = !state;
		if (state)
		{
			if (!locked || input.y > 0.150f)
			{
				if (cabOpen)
					UnityEngine.Object.Instantiate(cabOpen, transform.position, transform.rotation);
				gameObject.tag = "Close";
				dir = -startDir;
				// For example, with startDir -1, dir becomes 1 and the target is startRot yawed
				// +92 degrees about local y.
				targetRot = startRot * Quaternion.Euler(0, turnAng * dir, 0);
				// Lerp clamps t = timer*3 at 1, so the swing completes at timer 0.333 s and then
				// holds until 0.55 s. A state change stops it sooner.
				while (!(timer > 0.550f) && state)
				{
					transform.rotation = Quaternion.Lerp(startRot, targetRot, timer * 3f);
					timer += Time.deltaTime;
					yield return null;
				}
			}
			else
			{
				actionText.SendMessage("ActionDone", "This Cabinet is Locked");
				state = !state;
			}
		}
		else
		{
			// Closing has no side exception, so a locked door refuses on all clients.
			if (!locked)
			{
				gameObject.tag = "Open";
				bool snd = default(bool);
				// Timer falls from 0.55. Movement starts under 0.333, the close prefab spawns once
				// under 0.15, the door is shut at 0, and the loop exits under -0.1, leaving about
				// 0.1 s of delay on the next opening.
				while (!(timer < -0.1f) && !state)
				{
					transform.rotation = Quaternion.Lerp(startRot, targetRot, timer * 3f);
					timer -= Time.deltaTime;
					if (!(timer >= 0.150f) && !snd)
					{
						if (cabClose)
							UnityEngine.Object.Instantiate(cabClose, transform.position, transform.rotation);
						snd = true;
					}
					yield return null;
				}
			}
			else
			{
				actionText.SendMessage("ActionDone", "This Cabinet is Locked");
				state = !state;
			}
		}
	}

	public virtual void DadInteract()
	{
		netView.RPC("RPCDadInteract", PhotonTargets.All);
	}

	[PunRPC]
	public virtual IEnumerator RPCDadInteract()
	{
		// This is the same swing as RPCInteract, with no lock, side or dependency checks.
		state = !state;
		if (state)
		{
			if (cabOpen)
				UnityEngine.Object.Instantiate(cabOpen, transform.position, transform.rotation);
			gameObject.tag = "Close";
			dir = -startDir;
			targetRot = startRot * Quaternion.Euler(0, turnAng * dir, 0);
			while (!(timer > 0.550f) && state)
			{
				transform.rotation = Quaternion.Lerp(startRot, targetRot, timer * 3f);
				timer += Time.deltaTime;
				yield return null;
			}
		}
		else
		{
			gameObject.tag = "Open";
			bool snd = default(bool);
			while (!(timer < -0.1f) && !state)
			{
				transform.rotation = Quaternion.Lerp(startRot, targetRot, timer * 3f);
				timer -= Time.deltaTime;
				if (!(timer >= 0.150f) && !snd)
				{
					if (cabClose)
						UnityEngine.Object.Instantiate(cabClose, transform.position, transform.rotation);
					snd = true;
				}
				yield return null;
			}
		}
	}

	public virtual void LockCabinet()
	{
		if (PhotonNetwork.connected)
		{
			// The close is sent before the lock because RPCInteract will not close a locked door.
			if (state)
			{
				Vector3 camPos = transform.InverseTransformPoint(Camera.main.transform.position);
				netView.RPC("RPCInteract", PhotonTargets.All, new object[] {camPos});
			}
			netView.RPC("RPCLockCabinet", PhotonTargets.All);
		}
	}

	public virtual void UnlockCabinet()
	{
		if (PhotonNetwork.connected)
		{
			// The unlock is sent first so the open that follows passes the lock check.
			netView.RPC("RPCUnlockCabinet", PhotonTargets.All);
			if (!state)
			{
				Vector3 camPos = transform.InverseTransformPoint(Camera.main.transform.position);
				netView.RPC("RPCInteract", PhotonTargets.All, new object[] {camPos});
			}
		}
	}

	[PunRPC]
	public virtual void RPCUnlockCabinet()
	{
		if (locked)
		{
			locked = false;
			dadLocked = false;
			// This removes the last 9 characters, matching the " (Locked)" suffix that
			// RPCLockCabinet adds.
			gameObject.name = gameObject.name.Substring(0, gameObject.name.Length - 9);
		}
	}

	[PunRPC]
	public virtual void RPCLockCabinet()
	{
		// The guard on both flags means repeated lock RPCs add the suffix and the sound only once.
		if ((!locked && !dadLocked))
		{
			locked = true;
			dadLocked = true;
			gameObject.name = (string) RuntimeServices.op_Addition(gameObject.name, " (Locked)");
			UnityEngine.Object.Instantiate(lockSound, transform.position, transform.rotation);
		}
	}

	public virtual void Main()
	{
	}
}
