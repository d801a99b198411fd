/*
 * Records which of four exact meat names have been added and, once all four flags are set,
 * finishes challenge 7 on the object named ChallengeManager.
 */
using UnityEngine;
using System;

[Serializable]
public class MeatCounter : MonoBehaviour
{
	public bool steak;
	public bool chicken;
	public bool salmon;
	public bool baby;

	public virtual void Start ()
	{
	}

	public virtual void AddMeat (string input)
	{
		// Matching is exact and case-sensitive; any other string sets no flag but still runs the
		// completion check.
		if (input == "Steak")
			steak = true;

		if (input == "Chicken")
			chicken = true;

		if (input == "Salmon")
			salmon = true;

		if (input == "Baby")
			baby = true;

		CheckIfComplete();

	}

	public virtual void CheckIfComplete ()
	{

		if (steak && chicken && salmon && baby)
			GameObject.Find ("ChallengeManager").GetComponent<ChallengeManager>().FinishChallenge(7);
	}

	public virtual void Main ()
	{
	}
}
