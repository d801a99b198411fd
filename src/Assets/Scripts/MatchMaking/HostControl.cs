/*
 * Keeps one room-setting toggle in step across a Photon room. Only the master client can use it,
 * and each click is mirrored to every player's toggle. The click is also sent as the RPC named by
 * functionName on the NetworkManager's view and saved under prefName as 0 or 1; players who join
 * later receive the master's current state.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class HostControl : MonoBehaviour
{
	public Toggle tog;
	public GameObject netManager;

	public string functionName = "SetAlternate";
	public string prefName = "FG_Alternate";
	public bool defaultOn;

	public void Start()
	{
		netManager = GameObject.Find("NetworkManager");
	}
	
	public void Update()
	{
		if(PhotonNetwork.isMasterClient)
		{
			tog.interactable = true;
		}
		else
		{
			tog.interactable = false;
		}
	}
	
	/// <summary>
	/// Resets to defaultOn only while the parent is active; the RPC to NetworkManager waits in
	/// WaitTilConnectedToSwitch because it needs a room.
	/// </summary>
	public void Enabled()
	{
		if(transform.parent.gameObject.activeSelf)
		{
			if(!defaultOn)
			{
				tog.isOn = false;
				StartCoroutine(WaitTilConnectedToSwitch(false));
				PlayerPrefs.SetInt(prefName, 0);
			}
			else
			{
				tog.isOn = true;
				StartCoroutine(WaitTilConnectedToSwitch(true));
				PlayerPrefs.SetInt(prefName, 1);
			}
		}
	}
	
	public void Clicked(bool input)
	{
		GetComponent<PhotonView>().RPC("RPCClicked", PhotonTargets.All, input);
		netManager.GetComponent<PhotonView>().RPC(functionName, PhotonTargets.All, input);
		
		if(!input)
		{
			PlayerPrefs.SetInt(prefName, 0);
		}
		else
		{
			PlayerPrefs.SetInt(prefName, 1);
		}
	}
	
	public void OnPhotonPlayerConnected(PhotonPlayer player)
	{
		if(PhotonNetwork.isMasterClient)
		{
			if(transform.parent.gameObject.activeSelf)
			{
				// Sends the state to the newcomer only, never back to the master itself.
				if(PhotonNetwork.player != player)
				{
					GetComponent<PhotonView>().RPC("RPCClicked", player, tog.isOn);
				}
			}
		}
	}
	
	[PunRPC]
	public void RPCClicked(bool input)
	{
		tog.isOn = input;
	}
	
	/// <summary>
	/// Checks once per frame until PhotonNetwork.room is set, then sends; it never finishes if no
	/// room is joined.
	/// </summary>
	public IEnumerator WaitTilConnectedToSwitch(bool input)
	{
		while(PhotonNetwork.room == null)
		{
			yield return null;
		}
		
		netManager.GetComponent<PhotonView>().RPC(functionName, PhotonTargets.All, input);
	}
}
