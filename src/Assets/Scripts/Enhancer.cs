using System;

[Serializable]
public class Enhancer : UnityEngine.MonoBehaviour
{
	public bool destruct;

	private UnityEngine.GameObject baby;

	public PhotonView netView;

	public virtual void Awake()
	{
		((UnityEngine.Object)((UnityEngine.Component)((UnityEngine.Component)this).transform.GetChild(0)).gameObject).name = "pills";
	}

	public virtual void Start()
	{
		netView = ((UnityEngine.Component)this).GetComponent<PhotonView>();
		destruct = true;
		((UnityEngine.Object)((UnityEngine.Component)this).gameObject).name = ((UnityEngine.Object)((UnityEngine.Component)this).gameObject).name + netView.viewID.ToString("00000");
	}

	public virtual void Interact(string input)
	{
		if (PhotonNetwork.connected)
		{
			netView.RPC("RPCInteract", PhotonTargets.All, new object[1]
			{
				input
			});
		}
	}

	[PunRPC]
	public virtual void RPCInteract(string input)
	{
		string text = null;
		text = ((UnityEngine.Object)((UnityEngine.Component)this).gameObject).name.Substring(0, ((UnityEngine.Object)((UnityEngine.Component)this).gameObject).name.Length - 5);
		if (enabled)
		{
			baby = UnityEngine.GameObject.Find(input);
			if (text.Equals("Health Pack"))
			{
				baby.SendMessage("RestoreHealth");
			}
			else if (text.Equals("Stamina Pack"))
			{
				baby.SendMessage("unlimitedStamina");
			}
			else if (text.Equals("Jump Pack"))
			{
				baby.SendMessage("tripleBabyJump");
			}
			else if (text.Equals("Speed Pack"))
			{
				baby.SendMessage("boostSpeed");
			}
			else if (text.Equals("Bulk Pack"))
			{
				baby.SendMessage("bulkBabyUp");
			}
			if (destruct)
			{
				UnityEngine.Object.Destroy((UnityEngine.Object)((UnityEngine.Component)this).gameObject);
			}
		}
	}
}
