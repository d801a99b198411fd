/*
 * Each time the object is enabled, clears the scores in the leaderboard content and, one second
 * later, presses the button through its onClick event.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

[System.Serializable]
public class OnEnableClick : MonoBehaviour
{
	public Button button;
	public GameObject leaderboardContent;
	// Use this for initialization
	void Start ()
	{
	}

	void OnEnable()
	{
		leaderboardContent.SendMessage ("ClearScores");
		StartCoroutine (WaitFor ());
	}

	public virtual IEnumerator WaitFor ()
	{
		yield return new WaitForSeconds (1f);
		button.onClick.Invoke ();
	}

	public virtual void Main ()
	{
	}

}
