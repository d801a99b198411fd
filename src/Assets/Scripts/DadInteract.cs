/*
 * Sends a use interaction to every client. The receiving RPC identifies the item from its first
 * string with the last five characters removed. A knife plays a sound and sends Stabbed, and in
 * game mode 4 it adds 10 dad health. Butter drops both held items, sets butteredUp and destroys
 * the named object on each client.
 */
using UnityEngine;

public class DadInteract : MonoBehaviour {
	public AudioSource aud;
	public PhotonView netView;
	GameObject actionText;
	// Use this for initialization
	public void Start () {
		netView = GetComponent<PhotonView>();
		actionText = GameObject.Find("ActionText");
	}
	
	/// <summary>
	/// input needs at least two elements. Nothing is sent while offline.
	/// </summary>
	public void UseInteract(string[] input){
	if(PhotonNetwork.connected)
		netView.RPC("RPCUseInteract",PhotonTargets.All , input[0], input[1]);
	}
	
	[PunRPC]
	public void RPCUseInteract(string input1, string input2){
		// The first string minus its last five characters must equal Knife or Butter. A string
		// shorter than five characters makes Substring throw.
		if(input1.Substring(0, input1.Length-5)== "Knife"){
		aud.Play();
		gameObject.SendMessage("Stabbed");
			PhotonNetworkManager netManager = GameObject.Find("NetworkManager").GetComponent<PhotonNetworkManager>();
			if(netManager.curGameMode == 4)
			{
				//new zombie mode
				GetComponent<DadPowerUps>().health += 10;
			}
		}
		else if (input1.Substring(0, input1.Length-5) == "Butter")
		{
			DadItemTargeting dadItemTargeting = gameObject.GetComponent<DadItemTargeting>();
			if(dadItemTargeting.heldItem){
				dadItemTargeting.DropItem();
			}
			if(dadItemTargeting.heldLeftItem){
				dadItemTargeting.DropLeftItem();
			}
			dadItemTargeting.butteredUp = true;
			if(netView.isMine)
			actionText.SendMessage("ActionDone", "You've been buttered up");
			// Every client destroys the object found by the full first string.
			Destroy(GameObject.Find(input1));
		}
	}
}
