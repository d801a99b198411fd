/*
 * Counts down from count once per second on screen, firing the animator at each step. At zero, the
 * master client asks the network manager to spawn objects, GO! is shown, and the object then
 * destroys itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using Boo.Lang.Runtime;

[System.Serializable]
public class Countdownsyndrome : MonoBehaviour
{
	public Text text;
	public int count;
	public Animator anim;
	public Countdownsyndrome ()
	{
count = 10;
	}

	// Use this for initialization
	void Start ()
	{
		text.text = string.Empty;
	}

	// Update is called once per frame
	void Update ()
	{
	}

	public virtual IEnumerator Countdown ()
	{
		text.text = RuntimeServices.op_Addition (string.Empty, count);
		float timer = 0;
		while (count > 0) {
			timer += Time.deltaTime;
			// Time left over past a second is dropped, so each step takes slightly more than one
			// second.
			if (timer > 1) {
				count -= 1;
				timer = 0;
				if (count == 0) {
					if (PhotonNetwork.isMasterClient) {
						GameObject.Find ("NetworkManager").SendMessage ("SpawnHGObjects");
					}
					text.text = "GO!";
					yield return new WaitForSeconds (1);
				} else {
					text.text = RuntimeServices.op_Addition (string.Empty, count);
				}
				anim.SetTrigger ("count");
			}
			yield return new WaitForSeconds (0);
		}
		// If count starts at 0 or below, the loop never runs, so nothing spawns and the object is
		// destroyed after one second.
		yield return new WaitForSeconds (1);
		Destroy (gameObject);
	}

	public virtual void Main ()
	{
	}

}
