/*
 * Sorts the players by score and writes each name and score into the matching scoreboard slot.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Characters.FirstPerson;
using System;
using Boo.Lang.Runtime;

[System.Serializable]
public class DadlympicsScoreTracker : MonoBehaviour
{
	public GameObject[] scoreSlots;
	public GameStateController gameState;


	public List<GameObject> dadObjs;
	public DadlympicsScoreTracker ()
	{
dadObjs = new List<GameObject> ();
	}

	// Use this for initialization
	void Start ()
	{
		UpdateScoreBoard ();
	}

	// Update is called once per frame
	void Update ()
	{
	}

	public virtual void UpdateScoreBoard ()
	{
		// This shares the game state's list rather than copying it, so the sort below reorders
		// that list too.
		dadObjs = gameState.dadObjs;

		// A bubble sort in descending order: each pass moves the lowest remaining score to the
		// end, so scores 3, 7, 5 become 7, 5, 3.
		for (int i = 0; i < dadObjs.Count - 1; i++) {
			for (int j = 1; j < dadObjs.Count - i; j++) {
				if (dadObjs [j - 1].GetComponent<DadPowerUps> ().score < dadObjs [j].GetComponent<DadPowerUps> ().score) {
					GameObject temp = dadObjs [j];
					dadObjs [j] = dadObjs [j - 1];
					dadObjs [j - 1] = temp;
				}
			}
		}

		// scoreSlots needs at least one slot per player; child 0 holds the name and child 1 the
		// score.
		for (int i = 0; i < dadObjs.Count; i++) {
			scoreSlots [i].transform.GetChild (0).GetComponent<Text> ().text = dadObjs [i].GetComponent<FirstPersonController> ().playerName;
			scoreSlots [i].transform.GetChild (1).GetComponent<Text> ().text = RuntimeServices.op_Addition (dadObjs [i].GetComponent<DadPowerUps> ().score, string.Empty);
		}
	}

	public virtual void Main ()
	{
	}

}
