/*
 * Fills one row of a game list. SetName or SetPrivateName trims the name for display and hands the
 * full name to the join button, and SetHostData stores the listing that button joins. SetColor
 * highlights the button after whitening every tagged join button.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameJoiner : MonoBehaviour
{
	public Text gameName;
	public GameObject joinBtn;
	public HostData hostData;
	
	public void SetName(string input)
	{
		// Drops the last 8 characters, the length of the number GenerateMatchName appends, so
		// "TestRoom100004217" shows as "TestRoom1". Input shorter than 8 characters makes
		// Substring throw.
		gameName.text = input.Substring(0, input.Length - 8);
		joinBtn.SendMessage("SetRoomName", input);
	}
	
	public void SetHostData(HostData input)
	{
		hostData = input;
	}
	
	public void SetPrivateName(string input)
	{
		gameName.text = input.Substring(0, input.Length - 20);
		joinBtn.SendMessage("SetRoomName", input);
	}
	
	public void SetColor()
	{
		ClearAll();
		joinBtn.GetComponent<Image>().color = Color.green;
	}
	
	public void ClearAll()
	{
		GameObject[] btns = GameObject.FindGameObjectsWithTag("JoinButton");
		foreach(GameObject btn in btns)
		{
			btn.GetComponent<Image>().color = Color.white;
		}
	}
	
	public void IsPrivate()
	{
		transform.GetChild(0).GetComponent<JoinButton>().isPrivate = true;
	}
}
