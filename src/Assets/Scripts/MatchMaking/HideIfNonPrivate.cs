/*
 * Shows the mask graphic and two text objects only while the joined Photon lobby is named
 * "Private", and hides them in any other lobby; relies on Start having cached the Mask.
 */
using UnityEngine;
using UnityEngine.UI;

public class HideIfNonPrivate : MonoBehaviour 
{
	public GameObject txt;
	public GameObject txt2;
	
	private Mask mask;

	public void Start() 
	{
		mask = GetComponent(typeof(Mask)) as Mask;
	}
	
	public void OnJoinedLobby()
	{
		if(PhotonNetwork.lobby.Name == "Private")
		{
			Show();
		}
		else
		{
			Hide();
		}
	}
	
	public void Show()
	{
		mask.showMaskGraphic = true;
		txt.SetActive(true);
		txt2.SetActive(true);
	}
	
	public void Hide()
	{
		mask.showMaskGraphic = false;
		txt.SetActive(false);
		txt2.SetActive(false);
	}
}
