/*
 * Drives a two-claw grabber that a dad uses to restrain a baby for a limited time, with every claw
 * animation sent to all clients through Photon RPCs. ButtonDown starts ClawGrab, which checks the
 * dad's current target and either grabs it or plays an empty snap. The shared grabbing flag keeps
 * animations from overlapping and marks the claws as closed until RPCClawDrop reopens them. Once a
 * grab has happened, the next drop replaces the grabber with its broken object.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class BabyRestrainy : MonoBehaviour {

	public Transform leftClaw;
	public Transform rightClaw;
	public bool held;
	public DadItemTargeting dadHeld;
	public Transform holdPos;
	public GameObject babyHeld;
	public int uses;
	public GameObject brokenObj;

	/// <summary>
	/// Rest rotations captured in Start; each claw animation lerps between these and a 55-degree
	/// turn about local Z, mirrored for the right claw.
	/// </summary>
	Quaternion startLeftRot;
	Quaternion startRightRot;
	bool grabbing;

	PhotonView netView;

	public void Start () {
		startLeftRot = leftClaw.localRotation;
		startRightRot = rightClaw.localRotation;
		netView = GetComponent<PhotonView> ();
	}

	public void Update()
	{

	}

	public void ButtonDown()
	{
		// The else binds to the inner if: a held grabber with no baby tries a grab, and a held
		// grabber already holding one drops it at the root position; an unheld grabber does
		// nothing.
		if(held)
			if(!babyHeld)
			StartCoroutine(ClawGrab());
		else
			netView.RPC ("RPCClawDrop", PhotonTargets.All, transform.root.position);
	}

	public IEnumerator ClawGrab()
	{
		// Each else below pairs with one of these nested ifs, so a missing targeting component, a
		// missing target, or a target whose name does not start with "Bab" all just play the empty
		// snap.
		if(dadHeld)
		if(dadHeld.curTarget)
		if(dadHeld.curTarget.name.Substring(0, Mathf.Clamp(dadHeld.curTarget.name.Length, 0, 3)) == "Bab")
		{
			babyHeld = dadHeld.curTarget;
			netView.RPC ("RPCClawGrab", PhotonTargets.All);
			// The baby stays restrained for 15 seconds unless a drop happens first, then it is
			// released at the grabber's root position.
			yield return new WaitForSeconds(15);
			netView.RPC ("RPCClawDrop", PhotonTargets.All, transform.root.position);
		}
		else netView.RPC ("RPCClawEffect", PhotonTargets.All);
		else netView.RPC ("RPCClawEffect", PhotonTargets.All);
		else netView.RPC ("RPCClawEffect", PhotonTargets.All);
	}

	[PunRPC]
	public IEnumerator RPCClawEffect()
	{
		// Closes at 20 timer units per second and reopens at 10, so at 60 fps it shuts in about 3
		// frames and opens in about 6; Quaternion.Lerp clamps the overshoot past 1 or below 0.
		if(!grabbing)
		{
			grabbing = true;
			float timer = 0;
			Quaternion target = startLeftRot * Quaternion.Euler(0, 0, 55);
			Quaternion target2 = startRightRot * Quaternion.Euler(0, 0, -55);
			
			while(timer < 1)
			{
				leftClaw.localRotation = Quaternion.Lerp (startLeftRot, target, timer);
				rightClaw.localRotation = Quaternion.Lerp (startRightRot, target2, timer);
				timer += Time.deltaTime * 20;
				yield return null;
			}
			while(timer > 0)
			{
				leftClaw.localRotation = Quaternion.Lerp (startLeftRot, target, timer);
				rightClaw.localRotation = Quaternion.Lerp (startRightRot, target2, timer);
				timer -= Time.deltaTime * 10;
				yield return null;
			}
			grabbing = false;
		}
	}
	[PunRPC]
	public IEnumerator RPCClawGrab()
	{
		if(!grabbing)
		{
			grabbing = true;
			float timer = 0;
			Quaternion target = startLeftRot * Quaternion.Euler(0, 0, 55);
			Quaternion target2 = startRightRot * Quaternion.Euler(0, 0, -55);
			
			while(timer < 1)
			{
				leftClaw.localRotation = Quaternion.Lerp (startLeftRot, target, timer);
				rightClaw.localRotation = Quaternion.Lerp (startRightRot, target2, timer);
				timer += Time.deltaTime * 20;
				yield return null;
			}
			// The claws stay closed and grabbing stays true here; only RPCClawDrop reopens them
			// and clears the flag.
			uses ++;
			if(babyHeld)
			babyHeld.SendMessage("Restrain");
		}
	}

	[PunRPC]
	public IEnumerator RPCClawDrop(Vector3 input)
	{
		// Runs the closing animation in reverse from 1 down to 0, then passes the drop position to
		// the baby with Unrestrain.
		if(grabbing)
		{
			float timer = 1;
			Quaternion target = startLeftRot * Quaternion.Euler(0, 0, 55);
			Quaternion target2 = startRightRot * Quaternion.Euler(0, 0, -55);
			
			while(timer > 0)
			{
				leftClaw.localRotation = Quaternion.Lerp (startLeftRot, target, timer);
				rightClaw.localRotation = Quaternion.Lerp (startRightRot, target2, timer);
				timer -= Time.deltaTime * 20;
				yield return null;
			}
			if(babyHeld)
			{
				babyHeld.SendMessage("Unrestrain", input);
				babyHeld = null;
			}
			grabbing = false;
		}

		// One grab is enough to break the grabber: after it, any drop calls BreakGrabber.
		if(uses >= 1)
			BreakGrabber();
	}

	public void BreakGrabber()
	{
		netView.RPC ("RPCDestroy", PhotonTargets.All);
	}

	[PunRPC]
	public void RPCDestroy()
	{
		// Only the owning client spawns the broken object and destroys this one over the network,
		// so on other clients this does nothing.
		if(netView.isMine)
		{
			PhotonNetwork.Instantiate(brokenObj.name, transform.position, transform.rotation, 0);
			PhotonNetwork.Destroy(gameObject);
		}
	}
}
