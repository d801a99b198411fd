/*
 * Melee weapon. Pressing the button while it is held and not already swinging broadcasts
 * SwingWeapon, which spins the weapon around its parent for a quarter second. During the swing,
 * trigger hits on other players send Sworded or Hammered.
 */
using System;
using System.Collections;

[Serializable]
public class Swinger : UnityEngine.MonoBehaviour
{
	public bool held;

	public PhotonView netView;

	public bool swinging;

	public bool sword;

	public virtual void Start()
	{
		netView = GetComponent<PhotonView>();
	}

	public virtual void ButtonDown()
	{
		if (held && !swinging)
		{
			netView.RPC("SwingWeapon", PhotonTargets.All, new object[0]);
		}
	}

	[PunRPC]
	public virtual IEnumerator SwingWeapon()
	{
		swinging = true;
		GetComponent<LeftHand>().held = false;
		float timer = 0f;
		while (timer < 0.25f)
		{
			timer += UnityEngine.Time.deltaTime;
			// At -450 degrees per second for 0.25 seconds, the swing turns about 112 degrees.
			transform.RotateAround(transform.parent.position, transform.forward, -450f * UnityEngine.Time.deltaTime);
			yield return new UnityEngine.WaitForSeconds(0f);
		}
		GetComponent<LeftHand>().held = true;
		swinging = false;
	}

	public virtual void OnTriggerEnter(UnityEngine.Collider other)
	{
		if (held && swinging && (other.gameObject.GetComponent<BabyStats>() != null || other.gameObject.GetComponent<DadPowerUps>() != null))
		{
			// Skips the holder, which is the weapon's root object.
			if (other.gameObject != transform.root.gameObject)
			{
				if (sword)
				{
					other.gameObject.SendMessage("Sworded");
				}
				else
				{
					other.gameObject.SendMessage("Hammered");
				}
			}
		}
	}
}
