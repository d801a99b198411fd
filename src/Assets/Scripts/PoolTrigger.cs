/*
 * Watches a pool volume for the objects in poolObjs and reports to triggerHolder. An object
 * entering adds to the count; an object leaving subtracts and credits whoever removed it. When an
 * object falls back in, its recorded chore doer loses a point. Each score change is applied only
 * by the client that owns the doer.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class PoolTrigger : UnityEngine.MonoBehaviour
{
	public UnityEngine.GameObject triggerHolder;

	public List<UnityEngine.GameObject> poolObjs;

	public int layerNum;

	public int layerNum2;

	public PoolTrigger()
	{
		layerNum = 18;
	}

	public virtual void Start()
	{
	}

	public virtual void OnTriggerEnter(UnityEngine.Collider other)
	{
		if (poolObjs.Contains(other.gameObject))
		{
			triggerHolder.SendMessage("AddDish");
			// choreDoer is set when the object leaves, so an empty value means nobody has taken it
			// out yet.
			string choreDoer = other.gameObject.GetComponent<Grab>().choreDoer;
			if (UnityEngine.GameObject.Find("ChallengeManager") == null && choreDoer != string.Empty)
			{
				PhotonView view = UnityEngine.GameObject.Find(choreDoer).GetComponent<PhotonView>();
				if (view.owner.ID == PhotonNetwork.player.ID)
				{
					UnityEngine.GameObject.Find(choreDoer).GetComponent<DadPowerUps>().ChangeScore(-1);
				}
			}
		}
	}

	public virtual void OnTriggerExit(UnityEngine.Collider other)
	{
		if (poolObjs.Contains(other.gameObject))
		{
			Grab grab = other.gameObject.GetComponent<Grab>();
			string choreDoer = grab.lastHolder;
			UnityEngine.GameObject doer = null;
			// If the object is not held in a hand, the skimmer's root object gets the credit. If
			// the skimmer has no parent, the exit is ignored and the count stays the same.
			if (grab.holding == string.Empty)
			{
				if (UnityEngine.GameObject.Find("Pool Skimmer00365").transform.root.gameObject != UnityEngine.GameObject.Find("Pool Skimmer00365"))
				{
					choreDoer = UnityEngine.GameObject.Find("Pool Skimmer00365").transform.root.gameObject.name;
					doer = UnityEngine.GameObject.Find(choreDoer);
					// In offline mode the score change is skipped, but the count still drops.
					if (!PhotonNetwork.offlineMode)
					{
						PhotonView view = doer.GetComponent<PhotonView>();
						if (view.owner.ID == PhotonNetwork.player.ID)
						{
							UnityEngine.GameObject.Find(UnityEngine.GameObject.Find("Pool Skimmer00365").transform.root.gameObject.name).GetComponent<DadPowerUps>().ChangeScore(1);
						}
					}
					other.gameObject.GetComponent<Grab>().SetChoreDoer(choreDoer);
					triggerHolder.SendMessage("SubtractDish", choreDoer);
				}
			}
			else
			{
				// If the object is held directly, lastHolder gets the credit.
				doer = UnityEngine.GameObject.Find(choreDoer);
				PhotonView view = doer.GetComponent<PhotonView>();
				if (view.owner.ID == PhotonNetwork.player.ID)
				{
					doer.GetComponent<DadPowerUps>().ChangeScore(1);
				}
				other.gameObject.GetComponent<Grab>().SetChoreDoer(choreDoer);
				triggerHolder.SendMessage("SubtractDish", choreDoer);
			}
		}
	}
}
