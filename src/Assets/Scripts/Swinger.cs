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
		netView = ((UnityEngine.Component)this).GetComponent<PhotonView>();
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
		((LeftHand)(object)((UnityEngine.Component)this).GetComponent(typeof(LeftHand))).held = false;
		float timer = 0f;
		while (timer < 0.25f)
		{
			timer += UnityEngine.Time.deltaTime;
			((UnityEngine.Component)this).transform.RotateAround(((UnityEngine.Component)this).transform.parent.position, ((UnityEngine.Component)this).transform.forward, -450f * UnityEngine.Time.deltaTime);
			yield return new UnityEngine.WaitForSeconds(0f);
		}
		((LeftHand)(object)((UnityEngine.Component)this).GetComponent(typeof(LeftHand))).held = true;
		swinging = false;
	}

	public virtual void OnTriggerEnter(UnityEngine.Collider other)
	{
		if (held && swinging && (((UnityEngine.Object)((UnityEngine.Component)other).gameObject.GetComponent<BabyStats>() != (UnityEngine.Object)null) ? true : false) | (((UnityEngine.Object)((UnityEngine.Component)other).gameObject.GetComponent<DadPowerUps>() != (UnityEngine.Object)null) ? true : false))
		{
			if ((UnityEngine.Object)((UnityEngine.Component)other).gameObject != (UnityEngine.Object)((UnityEngine.Component)((UnityEngine.Component)this).transform.root).gameObject)
			{
				if (sword)
				{
					((UnityEngine.Component)other).gameObject.SendMessage("Sworded");
				}
				else
				{
					((UnityEngine.Component)other).gameObject.SendMessage("Hammered");
				}
			}
		}
	}
}
