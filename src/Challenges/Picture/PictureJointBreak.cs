/*
 * When this object's joint breaks, asks the PictureChallenge object, if one exists, to drop this
 * object from its list.
 */
using UnityEngine;
using System;

[System.Serializable]
public class PictureJointBreak : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	}

	public virtual void OnJointBreak ()
	{
		GameObject cManager = GameObject.Find ("PictureChallenge");
		if (cManager != null) {
			cManager.SendMessage ("RemoveObj", gameObject);
		}
	}

	public virtual void Main ()
	{
	}

}
