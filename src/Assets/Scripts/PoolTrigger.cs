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
		if (poolObjs.Contains(((UnityEngine.Component)other).gameObject))
		{
			triggerHolder.SendMessage("AddDish");
			string text = ((Grab)(object)((UnityEngine.Component)other).gameObject.GetComponent(typeof(Grab))).choreDoer;
			if ((UnityEngine.Object)UnityEngine.GameObject.Find("ChallengeManager") == (UnityEngine.Object)null && text != string.Empty)
			{
				PhotonView val = (PhotonView)(object)UnityEngine.GameObject.Find(text).GetComponent(typeof(PhotonView));
				if ((int)((PhotonPlayer)val.owner).ID == PhotonNetwork.player.ID)
				{
					((DadPowerUps)(object)UnityEngine.GameObject.Find(text).GetComponent(typeof(DadPowerUps))).ChangeScore(-1);
				}
			}
		}
	}

	public virtual void OnTriggerExit(UnityEngine.Collider other)
	{
		if (poolObjs.Contains(((UnityEngine.Component)other).gameObject))
		{
			Grab obj = (Grab)(object)((UnityEngine.Component)other).gameObject.GetComponent(typeof(Grab));
			string text = obj.lastHolder;
			UnityEngine.GameObject obj2 = null;
			if (obj.holding == string.Empty)
			{
				if ((UnityEngine.Object)((UnityEngine.Component)UnityEngine.GameObject.Find("Pool Skimmer00365").transform.root).gameObject != (UnityEngine.Object)UnityEngine.GameObject.Find("Pool Skimmer00365"))
				{
					text = ((UnityEngine.Component)UnityEngine.GameObject.Find("Pool Skimmer00365").transform.root).gameObject.name;
					obj2 = UnityEngine.GameObject.Find(text);
					if (!PhotonNetwork.offlineMode)
					{
						PhotonView val = (PhotonView)(object)obj2.GetComponent(typeof(PhotonView));
						if ((int)((PhotonPlayer)val.owner).ID == PhotonNetwork.player.ID)
						{
							((DadPowerUps)(object)UnityEngine.GameObject.Find(((UnityEngine.Component)UnityEngine.GameObject.Find("Pool Skimmer00365").transform.root).gameObject.name).GetComponent(typeof(DadPowerUps))).ChangeScore(1);
						}
					}
					((Grab)(object)((UnityEngine.Component)other).gameObject.GetComponent(typeof(Grab))).SetChoreDoer(text);
					triggerHolder.SendMessage("SubtractDish", text);
				}
			}
			else
			{
				obj2 = UnityEngine.GameObject.Find(text);
				PhotonView val2 = (PhotonView)(object)obj2.GetComponent(typeof(PhotonView));
				if ((int)((PhotonPlayer)val2.owner).ID == PhotonNetwork.player.ID)
				{
					((DadPowerUps)(object)obj2.GetComponent(typeof(DadPowerUps))).ChangeScore(1);
				}
				((Grab)(object)((UnityEngine.Component)other).gameObject.GetComponent(typeof(Grab))).SetChoreDoer(text);
				triggerHolder.SendMessage("SubtractDish", text);
			}
		}
	}
}
