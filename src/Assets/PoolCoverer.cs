/*
 * Places a pool cover: if the used item's name matches, the cover is shown, the second named
 * object drops its item and the item is destroyed, either directly offline or on all clients by
 * RPC.
 */
using UnityEngine;

[System.Serializable]
public class PoolCoverer : MonoBehaviour {
	 public PhotonView netView;
	 public GameObject poolCover;

	public void Start()
	{
		netView = GetComponent<PhotonView> ();
	}

	public void UseInteract(string[] input)
	{
		if(PhotonNetwork.connected)
			netView.RPC("RPCUseInteract", PhotonTargets.All, input[0],input[1]);
		else
		{
			// The name is compared without its last five characters.
			if(input[0].Substring(0,input[0].Length-5)=="Pool Cover")
			{

				poolCover.SetActive(true);
				GameObject.Find(input[1]).SendMessage("DropItem");
				Destroy(GameObject.Find(input[0]));
			}
		}
	}
	
	[PunRPC]
	public void RPCUseInteract(string input1,string input2)
	{
	

		if(input1.Substring(0,input1.Length-5)=="Pool Cover")
		{
			poolCover.SetActive(true);
			GameObject.Find(input2).SendMessage("DropItem");
			Destroy(GameObject.Find(input1));
		}
	}
	
}
