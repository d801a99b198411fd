/*
 * Handles items used on a power outlet. A fork or knife shocks a user named "Baby..." after a
 * short delay unless the outlet is covered, outlet covers block it once, and a toaster plug gets
 * plugged in. Online, the two names go to every client by RPC and each client runs the same
 * checks; offline the checks run here.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class WaterCoverBox : MonoBehaviour {
	 public GameObject shockSound;
	 public GameObject explosion;
	 public PhotonView netView;
	 public GameObject coverPrefab;
	 public bool covered;

	public void Start()
	{
		netView = GetComponent<PhotonView> ();
	}

	public IEnumerator UseInteract(string[] input)
	{
		if(PhotonNetwork.connected)
			netView.RPC("RPCUseInteract", PhotonTargets.All, input[0],input[1]);
		else
		{
			// Item names are compared without their last five characters; the user qualifies when
			// its name starts with "Baby".
			if((input[0].Substring(0,input[0].Length-5)=="Fork" || input[0].Substring(0,input[0].Length-5)=="Knife") && input[1].Substring(0,4)=="Baby" && !covered)
			{
				yield return new WaitForSeconds(0.25f);
					GameObject.Find(input[1]).SendMessage("Shocked");
					Instantiate(shockSound, transform.position, transform.rotation);
					Instantiate(explosion, transform.position, transform.rotation);
			}

			if(input[0].Substring(0,input[0].Length-5)=="Power Outlet Covers" && !covered)
			{
				Instantiate(coverPrefab,transform.position, transform.rotation);
				// Once set, covered stops later shocks and any further covers.
				covered = true;
				gameObject.name = "Power Outlet (Blocked)";
			}

			if(input[0].Substring(0,input[0].Length-5)=="Toaster Plug")
			{
				// Sends this outlet's transform with PlugIn, then makes the user drop the plug.
				GameObject.Find(input[0]).SendMessage("PlugIn",transform);
				GameObject.Find(input[1]).SendMessage("DropItem");
			}
		}
	}
	
	[PunRPC]
	public IEnumerator RPCUseInteract(string input1,string input2)
	{
	

		// This if governs only the baby check below, so the cover and plug checks run for every
		// item.
		if(input1.Substring(0,input1.Length-5)=="Fork" || input1.Substring(0,input1.Length-5)=="Knife")
			if(input2.Substring(0,4)=="Baby" && !covered)
			{
				yield return new WaitForSeconds(0.25f);
					GameObject.Find(input2).SendMessage("Shocked");
					Instantiate(shockSound, transform.position, transform.rotation);
					Instantiate(explosion, transform.position, transform.rotation);
			}

			
			if(input1.Substring(0,input1.Length-5)=="Power Outlet Covers" && !covered)
			{
				Instantiate(coverPrefab,transform.position, transform.rotation);
				covered = true;
				gameObject.name = "Power Outlet (Blocked)";
			}
		
		if(input1.Substring(0,input1.Length-5)=="Toaster Plug")
		{
			GameObject.Find(input1).SendMessage("PlugIn",transform);
			GameObject.Find(input2).SendMessage("DropItem");
		}
	}
	
}
