/*
 * When a Poop-named object enters, destroys its parent and plays a sound. If the poop list holds
 * that parent and the list's parent is active, it also removes the parent from the list.
 */
using UnityEngine;
using System;

[System.Serializable]
public class TrashCan : MonoBehaviour
{
		public GameObject poopList;
		public AudioSource aud;

		// Use this for initialization
		void Start ()
		{

		}
	public virtual

		void OnTriggerEnter (Collider other)
		{
				// The length check keeps Substring from throwing on names shorter than four
				// characters.
				if (other.gameObject.name.Length >= 4 && other.gameObject.name.Substring (0, 4) == "Poop") {
						Destroy (other.transform.parent.gameObject);
						aud.Play ();
						if (poopList.GetComponent<PictureKnockDown> ().pictures.Contains (other.transform.parent.gameObject) && poopList.transform.parent.gameObject.activeSelf) {
								poopList.SendMessage ("RemoveObj", other.transform.parent.gameObject);
						}
				}
		}

		public virtual void Main ()
		{
		}

}
