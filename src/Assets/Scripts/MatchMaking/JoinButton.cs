/*
 * Joins the game its row stands for by one of three paths. Private rows pass roomName to
 * NetworkManager and highlight themselves, and rows whose parent GameJoiner holds HostData connect
 * through legacy Unity networking. Every other row joins the Photon room by name.
 */
using UnityEngine;
using UnityEngine.UI;

public class JoinButton : MonoBehaviour
{
	public string roomName;
	public string password;
	
	public bool isPrivate;

	public void Start()
	{
	
	}
	
	public void JoinGame()
	{
		if(isPrivate)
		{
			GameObject netManager = GameObject.Find("NetworkManager");
			netManager.SendMessage("ChangeJoinGameName", roomName);
			netManager.SendMessage("TurnOnJoinPrivate");
			
			ClearAll();
			GetComponent<Image>().color = Color.green;
		}
		else if(transform.parent.GetComponent<GameJoiner>().hostData != null)
		{
			GameObject.Find("NetworkManager").GetComponent<NetworkManager>().JoinServer(transform.parent.GetComponent<GameJoiner>().hostData);
		}
		else
		{
			PhotonNetwork.JoinRoom(roomName);
		}
	}
	
	public void SetRoomName(string input)
	{
		roomName = input;
	}
	
	public void SetPassword(string input)
	{
		password = input;
	}
	
	public void ClearAll()
	{
		GameObject[] btns = GameObject.FindGameObjectsWithTag("JoinButton");
		foreach(GameObject btn in btns)
		{
			btn.GetComponent<Image>().color = Color.white;
		}
	}
}
