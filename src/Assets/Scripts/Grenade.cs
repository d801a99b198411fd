/*
 * Throwable grenade. Pressing the button while it is held broadcasts a throw to every client,
 * which pushes the body, waits about a second, spawns the blast effect, turns on the optional
 * poison trigger and freezes the grenade. Freezing starts the counter in Update, which destroys
 * the object after six seconds. While the poison trigger is on, any object inside it that has
 * BabyStats or DadPowerUps is poisoned on every physics step.
 */
using System;
using System.Collections;

[Serializable]
public class Grenade : UnityEngine.MonoBehaviour
{
	public UnityEngine.GameObject explosiveEffect;

	public UnityEngine.Transform player;

	public bool held;

	public PhotonView netView;

	public UnityEngine.Rigidbody rb;

	public UnityEngine.BoxCollider mainCollider;

	public UnityEngine.BoxCollider poisonCol;

	public bool beginCount;

	public float counter;

	public virtual void Start()
	{
		netView = GetComponent<PhotonView>();
		// The poison zone stays off until the fuse ends.
		if (poisonCol != null)
		{
			poisonCol.enabled = false;
		}
	}

	public virtual void Update()
	{
		if (beginCount)
		{
			counter += UnityEngine.Time.deltaTime;
		}
		// The counter only grows once beginCount is set, so the grenade lasts six seconds after it
		// explodes.
		if (!(counter < 6f))
		{
			UnityEngine.Object.Destroy(gameObject);
		}
	}

	public virtual void ButtonDown()
	{
		if (held)
		{
			held = false;
			UnityEngine.Debug.Log("throwing grenade");
			player.gameObject.SendMessage("DropLeftItem");
			netView.RPC("ThrowGrenade", PhotonTargets.All, UnityEngine.Camera.main.transform.forward);
		}
	}

	[PunRPC]
	public virtual IEnumerator ThrowGrenade(UnityEngine.Vector3 dir)
	{
		// The impulse is ten times the thrower's camera forward vector, as passed in the RPC.
		GetComponent<UnityEngine.Rigidbody>().AddForce(dir * 10f, UnityEngine.ForceMode.Impulse);
		GetComponent<LeftHand>().enabled = false;
		float timer = 1f;
		// Each pass waits about one frame, so the fuse lasts roughly one second.
		while (timer > 0f)
		{
			timer -= UnityEngine.Time.deltaTime;
			yield return new UnityEngine.WaitForSeconds(0f);
		}
		UnityEngine.Object.Instantiate<UnityEngine.GameObject>(explosiveEffect, transform.position, UnityEngine.Quaternion.identity);
		if (poisonCol != null)
		{
			poisonCol.enabled = true;
		}
		mainCollider.enabled = false;
		rb.isKinematic = true;
		beginCount = true;
	}

	public virtual void OnTriggerStay(UnityEngine.Collider other)
	{
		if (poisonCol != null && poisonCol.enabled)
		{
			// BabyStats is checked first, so an object that has both components gets only the baby
			// poison.
			if (other.gameObject.GetComponent<BabyStats>() != null)
			{
				other.gameObject.GetComponent<BabyStats>().PoisonBaby();
			}
			else if (other.gameObject.GetComponent<DadPowerUps>() != null)
			{
				other.gameObject.GetComponent<DadPowerUps>().PoisonDad();
			}
		}
	}
}
