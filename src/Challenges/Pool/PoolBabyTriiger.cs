/*
 * Tracks which listed children are inside this trigger and finishes challenge 9 once every one of
 * them is in.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

[System.Serializable]
public class PoolBabyTriiger : MonoBehaviour
{
	public List<GameObject> poolChildren;
	public bool[] childIn;
	public PoolBabyTriiger ()
	{
poolChildren = new List<GameObject> ();
	}

	// Use this for initialization
	void Start ()
	{
		// childIn is a parallel array indexed by position in poolChildren, so the list must be
		// complete before Start runs.
		childIn = new bool[poolChildren.Count];
	}

	public virtual void OnTriggerEnter (Collider other)
	{
		// Matching on the attached rigidbody's object lets any collider of a child count for that
		// child.
		if (other.attachedRigidbody != null && poolChildren.Contains (other.attachedRigidbody.gameObject)) {
			childIn [poolChildren.IndexOf (other.attachedRigidbody.gameObject)] = true;
			CheckIfWin ();
		}
	}

	public virtual void OnTriggerExit (Collider other)
	{
		if (other.attachedRigidbody != null && poolChildren.Contains (other.attachedRigidbody.gameObject)) {
			childIn [poolChildren.IndexOf (other.attachedRigidbody.gameObject)] = false;
		}
	}

	/// <summary>
	/// This runs only on an entry, so the challenge finishes when the last missing child enters;
	/// any child still outside ends the check early.
	/// </summary>
	public virtual void CheckIfWin ()
	{
		for (int i = 0; i < poolChildren.Count; i++) {
			if (!childIn [i]) {
				return;
			}
		}
		GameObject.Find ("ChallengeManager").GetComponent<ChallengeManager> ().FinishChallenge (9);
	}

	public virtual void Main ()
	{
	}

}
