/*
 * Networked breakable bars that lose 5 hp for each interaction that passes the cooldown and break
 * apart at zero. Interact broadcasts an RPC so every client applies the same damage. The master
 * client can also send a starting hp reduction.
 */
using Boo.Lang.Runtime;
using UnityEngine;

[System.Serializable]
public class GateBars : MonoBehaviour
{

	public float hp;

	public GameObject brokeBars;

	public bool randomHp;

	private PhotonView netView;

	private float timer;

	public bool cantBreak;

	public GateBars()
	{
		hp = 100f;
	}

	public virtual void Start()
	{
		netView = GetComponent<PhotonView>();
		if (randomHp)
		{
			// Set on every client so no client takes damage during the first 10 seconds, even
			// before the starting hp RPC arrives.
			cantBreak = true;
		}
		if (randomHp && PhotonNetwork.isMasterClient)
		{
			// The integer Range excludes its upper bound, so this always sends 18 * 5 = 90,
			// leaving 100 - 90 = 10 hp, which takes two hits.
			netView.RPC("SetInitialHP", PhotonTargets.All, UnityEngine.Random.Range(18, 19) * 5);
		}
	}

	public virtual void Update()
	{
		timer += Time.deltaTime;
		if (timer > 10f)
		{
			cantBreak = false;
		}
	}

	public virtual void Interact()
	{
		netView.RPC("RPCInteract", PhotonTargets.All);
	}

	[PunRPC]
	public virtual void SetInitialHP(int input)
	{
		hp = hp - input;
		gameObject.name = RuntimeServices.op_Addition(RuntimeServices.op_Addition("Baby Gate Bars (", hp.ToString()), "%)");
	}

	[PunRPC]
	public virtual void RPCInteract()
	{

		// A hit needs more than one second since the previous one, because timer is reset on each
		// hit.
		if ((timer > 1f) && (! cantBreak))
		{
			hp = hp - 5f;
			gameObject.name = RuntimeServices.op_Addition(RuntimeServices.op_Addition("Baby Gate Bars (", hp.ToString()), "%)");
			timer = 0;
			if (! (hp > 0))
			{
				// Destroy is deferred to the end of the frame, so the lines after it still run.
				// Unparenting brokeBars keeps it from being destroyed along with this object.
				Destroy(gameObject);
				brokeBars.SetActive(true);
				brokeBars.transform.parent = null;
			}
		}
	}

	public virtual void Main()
	{
	}

}
