/*
 * Shows the all-scores panel only while Tab is held, refreshing it every frame, and turns itself
 * off outside game mode 3.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

[System.Serializable]
public class DadlympicsUI : MonoBehaviour
{
	public GameObject allScores;
	// Use this for initialization
	void Start ()
	{
		allScores.SetActive (false);

		if (GameObject.Find ("NetworkManager").GetComponent<PhotonNetworkManager> ().curGameMode != 3) {
			gameObject.SetActive (false);
		}
	}

	
	// Update is called once per frame
	void Update ()
	{
		if (Input.GetKey ("tab")) {
			// The panel is activated before the lookup because GameObject.Find only returns active
			// objects.
			allScores.SetActive (true);
			GameObject.Find ("AllScores").SendMessage ("UpdateScoreBoard");
		} else {
			allScores.SetActive (false);
		}
	}

	public virtual void Main ()
	{
	}

}
