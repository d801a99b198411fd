/*
 * Holds the objects still to be cleared, and RemoveObj drops them. On the first frame the list is
 * empty, it finishes challengeId on the parent's ChallengeManager and destroys itself. A list that
 * is empty from the start finishes at once.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

[System.Serializable]
public class PictureKnockDown : MonoBehaviour
{
	public int challengeId;
	public List<GameObject> pictures;
	public PictureKnockDown ()
	{
pictures = new List<GameObject> ();
	}

	// Use this for initialization
	void Start ()
	{
	}

	// Update is called once per frame
	void Update ()
	{
		if (pictures.Count == 0) {
			transform.parent.gameObject.GetComponent<ChallengeManager> ().FinishChallenge (challengeId);
			Destroy (gameObject);
		}
	}

	public virtual void RemoveObj (GameObject obj)
	{
		pictures.Remove (obj);
	}

	public virtual void Main ()
	{
	}

}
