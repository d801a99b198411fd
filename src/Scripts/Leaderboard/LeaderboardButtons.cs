/*
 * Sends leaderboard button presses to the SteamManager object as messages. For ChangeLeaderboard,
 * it also shows the chosen name in the title.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

[System.Serializable]
public class LeaderboardButtons : MonoBehaviour
{
	public TextChanger cTitle;
	// Use this for initialization
	void Start ()
	{
	}

	public virtual void ChangeLeaderboard (string input)
	{
		cTitle.ChangeText (input);
		GameObject.Find ("SteamManager").SendMessage ("ChangeLeaderboard", input);
	}

	public virtual void SendTo (string message)
	{
		GameObject.Find ("SteamManager").SendMessage (message);
	}

	public virtual void Main ()
	{
	}

}
