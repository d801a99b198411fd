/*
 * Replaces the text of this object's Text component with the given string.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

[System.Serializable]
public class TextChanger : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
	}

	public virtual void ChangeText (string input)
	{
		GetComponent<Text>().text = input;
	}

	public virtual void Main ()
	{
	}

}
