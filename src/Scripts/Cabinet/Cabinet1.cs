/*
 * Runs the same open, close and lock flow as the hinged cabinet, but the side test for a locked
 * door uses the camera's local x. RPCInteract only retargets the HingeJoint spring and does
 * nothing with Rigidbody constraints or pose snapping. Interact sends RPCInteract to all clients
 * when connected and toggles locally otherwise. Each client checks the lock again and reverses a
 * refused toggle. LockCabinet locks the door first and then closes it if it is open.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class Cabinet1 : MonoBehaviour
{
	public Cabinet1()
	{
		// dir scales local x in the lock test, and -1 moves the permitted side to positive x.
		dir = 1;
	}
	
	public float closed;
	
	public float open;
	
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

	public virtual void Start()
	{
		netView = GetComponent<PhotonView>();
		if (hinge == null)
			hinge = (HingeJoint) GetComponent<HingeJoint>();
		actionText = GameObject.Find("ActionText");
		netManager = GameObject.Find("NetworkManager").GetComponent<PhotonNetworkManager>();
	}

	public Rigidbody rb;
	
	public int dir;

	public virtual void Interact(GameObject inputObj)
	{
		Vector3 inputCamLocal = default(Vector3);
		if (PhotonNetwork.connected)
		{
			inputCamLocal = transform.InverseTransformPoint(Camera.main.transform.position);
			// In offline mode the viewer is taken to be whichever of DadCam and BabyCam is nearer
			// this door.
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
		}
		if (PhotonNetwork.connected)
		{
			// For example, local x = -0.3 with dir 1 gives -0.3 < 0, so the locked door still
			// opens from that side.
			if (!locked || inputCamLocal.x * dir < 0 || netManager.isDad)
				netView.RPC("RPCInteract", PhotonTargets.All, new object[] {inputCamLocal, netManager.isDad});
			else
				actionText.SendMessage("ActionDone", "This is Locked");
		}
		else if (!locked || inputCamLocal.x * dir < 0 || netManager.isDad)
		{
			// Without a connection inputCamLocal remains zero, so the side test fails and a locked
			// door toggles only for the dad.
			state = !state;
			if (state)
			{
				if (cabOpen)
					UnityEngine.Object.Instantiate(cabOpen, transform.position, transform.rotation);
				JointSpring spring = hinge.spring;
				spring.targetPosition = open;
				hinge.spring = spring;
				// The tag is set to the opposite word: "Close" while open and "Open" while closed.
				gameObject.tag = "Close";
			}
			else
			{
				if (cabClose)
					UnityEngine.Object.Instantiate(cabClose, transform.position, transform.rotation);
				JointSpring spring = hinge.spring;
				spring.targetPosition = closed;
				hinge.spring = spring;
				gameObject.tag = "Open";
			}
		}
	}

	[PunRPC]
	public virtual void RPCInteract(Vector3 input, bool input2)
	{
		// The flip comes first so it picks the open or close branch. A refusal restores it.
		state = !state;
		if (state)
		{
			if (!locked || input.x * dir < 0 || input2)
			{
				if (cabOpen)
					UnityEngine.Object.Instantiate(cabOpen, transform.position, transform.rotation);
				JointSpring spring = hinge.spring;
				spring.targetPosition = open;
				hinge.spring = spring;
				gameObject.tag = "Close";
			}
			else
			{
				// The locked message appears only on clients sharing the sender's role.
				if (input2 == netManager.isDad)
					actionText.SendMessage("ActionDone", "This is Locked");
				state = !state;
			}
		}
		else
		{
			// No side exception applies when closing: a locked door closes only for the dad.
			if (!locked || input2)
			{
				if (cabClose)
					UnityEngine.Object.Instantiate(cabClose, transform.position, transform.rotation);
				JointSpring spring = hinge.spring;
				spring.targetPosition = closed;
				hinge.spring = spring;
				gameObject.tag = "Open";
			}
			else
			{
				if (input2 == netManager.isDad)
					actionText.SendMessage("ActionDone", "This is Locked");
				state = !state;
			}
		}
	}

	public virtual void LockCabinet()
	{
		if (PhotonNetwork.connected)
		{
			if (netManager.isDad)
				netView.RPC("RPCLockCabinet", PhotonTargets.All);
			// The close RPC goes out from any caller whose door is open, with that caller's camera
			// position and role.
			if (state)
			{
				Vector3 camPos = transform.InverseTransformPoint(Camera.main.transform.position);
				netView.RPC("RPCInteract", PhotonTargets.All, new object[] {camPos, netManager.isDad});
			}
		}
		else
		{
			if (!locked)
			{
				locked = true;
				// The 9-character " (Locked)" suffix is added to the object name.
				gameObject.name = (string) RuntimeServices.op_Addition(gameObject.name, " (Locked)");
				UnityEngine.Object.Instantiate(lockSound, transform.position, transform.rotation);
			}
			if (state)
				Interact((GameObject) null);
		}
	}

	[PunRPC]
	public virtual void RPCLockCabinet()
	{
		// The guard on both flags keeps the suffix and the sound to one time per lock.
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
