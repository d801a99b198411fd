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
		netView = ((UnityEngine.Component)this).GetComponent<PhotonView>();
		if ((UnityEngine.Object)poisonCol != (UnityEngine.Object)null)
		{
			((UnityEngine.Collider)poisonCol).enabled = false;
		}
	}

	public virtual void Update()
	{
		if (beginCount)
		{
			counter += UnityEngine.Time.deltaTime;
		}
		if (!(counter < 6f))
		{
			UnityEngine.Object.Destroy((UnityEngine.Object)((UnityEngine.Component)this).gameObject);
		}
	}

	public virtual void ButtonDown()
	{
		if (held)
		{
			held = false;
			UnityEngine.Debug.Log((object)"throwing grenade");
			((UnityEngine.Component)player).gameObject.SendMessage("DropLeftItem");
			netView.RPC("ThrowGrenade", PhotonTargets.All, ((UnityEngine.Component)UnityEngine.Camera.main).transform.forward);
		}
	}

	[PunRPC]
	public virtual IEnumerator ThrowGrenade(UnityEngine.Vector3 dir)
	{
		((UnityEngine.Component)this).GetComponent<UnityEngine.Rigidbody>().AddForce(dir * 10f, UnityEngine.ForceMode.Impulse);
		((UnityEngine.Behaviour)((UnityEngine.Component)this).GetComponent<LeftHand>()).enabled = false;
		float timer = 1f;
		while (timer > 0f)
		{
			timer -= UnityEngine.Time.deltaTime;
			yield return new UnityEngine.WaitForSeconds(0f);
		}
		UnityEngine.Object.Instantiate<UnityEngine.GameObject>(explosiveEffect, ((UnityEngine.Component)this).transform.position, UnityEngine.Quaternion.identity);
		if ((UnityEngine.Object)poisonCol != (UnityEngine.Object)null)
		{
			((UnityEngine.Collider)poisonCol).enabled = true;
		}
		((UnityEngine.Collider)mainCollider).enabled = false;
		rb.isKinematic = true;
		beginCount = true;
	}

	public virtual void OnTriggerStay(UnityEngine.Collider other)
	{
		if ((UnityEngine.Object)poisonCol != (UnityEngine.Object)null && ((UnityEngine.Collider)poisonCol).enabled)
		{
			if ((UnityEngine.Object)((UnityEngine.Component)other).gameObject.GetComponent(typeof(BabyStats)) != (UnityEngine.Object)null)
			{
				((BabyStats)(object)((UnityEngine.Component)other).gameObject.GetComponent(typeof(BabyStats))).PoisonBaby();
			}
			else if ((UnityEngine.Object)((UnityEngine.Component)other).gameObject.GetComponent<DadPowerUps>() != (UnityEngine.Object)null)
			{
				((UnityEngine.Component)other).gameObject.GetComponent<DadPowerUps>().PoisonDad();
			}
		}
	}
}
