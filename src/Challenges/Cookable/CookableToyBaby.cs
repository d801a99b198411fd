/*
 * Tints the baby by its heat and burns it once heat passes 100. Burning reports the meat if a meat
 * challenge is running, spawns smoke, renames and kills the parent and removes both scripts. This
 * class reads heat but never changes it.
 */
using UnityEngine;
using System;

[System.Serializable]
public class CookableToyBaby : MonoBehaviour
{
	public float heat;
	public bool cooking;
	public Renderer babyRend;
	public GameObject smokeEffect;
	public Color healthyColor;
	public Color burntColor;

	// Use this for initialization
	void Start ()
	{
	}

	// Update is called once per frame
	void Update ()
	{
		// Color.Lerp clamps its factor, so heat 50 gives the halfway color and 100 or more the
		// burnt one.
		babyRend.material.SetColor ("_Color", Color.Lerp (healthyColor, burntColor, (heat / 100)));
		if (heat > 100) {
			if (GameObject.Find ("ChallengeManager") && GameObject.Find ("MeatChallenge")) {
				GameObject.Find ("MeatChallenge").SendMessage ("AddMeat", "Baby");
			}
			Instantiate (smokeEffect, transform.position, transform.rotation);
			transform.parent.gameObject.name = "Burnt Baby";
			transform.parent.gameObject.GetComponent<Animator> ().SetBool ("Death", true);
			Destroy (transform.parent.gameObject.GetComponent<PoolBaby> ());
			// Removing itself makes the burn steps run only once.
			Destroy (this);
		}
	}
	public virtual void CookingOn ()
	{
		cooking = true;
	}

	public virtual void CookingOff ()
	{
		cooking = false;
	}

	public virtual void Main ()
	{
	}

}
