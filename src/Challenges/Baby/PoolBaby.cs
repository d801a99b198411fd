/*
 * Drives a wandering baby in the pool. Each physics step pushes it forward and sometimes starts a
 * timed turn, any trigger it enters makes it turn around, and touching the skimmer head makes it
 * ride along. Turn and Turn180 share the dir, amount and angle fields and the turns counter, so
 * starting either one ends any turn already running.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;

[System.Serializable]
public class PoolBaby : MonoBehaviour
{
	public Rigidbody rb;
	public float speed;
	float dir;
	float amount;
	float angle;
	int turns;
	bool grabbed;

	public GameObject babyModel;
	public Renderer babyRend;
	public Color burntColor;
	public GameObject smokeEffect;

	public bool pretendead;
	public PoolBaby ()
	{
speed = 0.1f;
	}

	public virtual IEnumerator Start ()
	{
		if (!rb) {
			rb = GetComponent<Rigidbody> ();
		}
		if (pretendead) {
			Pretendead ();
		}
		// Int Random.Range excludes its upper bound, so the starting heading is offset by -180 to
		// 179 degrees.
		float newY = transform.eulerAngles.y + UnityEngine.Random.Range (-180, 180);
		Vector3 angles = transform.eulerAngles;
		angles.y = newY;
		transform.eulerAngles = angles;
		// The animator is frozen, then restarted after a random 0 to 1 second delay at a random
		// speed, so babies do not animate in step.
		GetComponent<Animator> ().speed = 0;
		yield return new WaitForSeconds (UnityEngine.Random.Range (0, 1f));
		GetComponent<Animator> ().speed = UnityEngine.Random.Range (1.25f, 1.75f);
	}

	public virtual void FixedUpdate ()
	{
		if (!pretendead) {
			rb.AddForce (transform.forward * speed, ForceMode.Impulse);
			// Only 591 to 599 out of 0 to 599 pass, so each physics step has a 9 in 600 chance of
			// starting a turn.
			if (UnityEngine.Random.Range (0, 600) > 590) {
				StartCoroutine (Turn ());
			}
		}
	}

	public virtual IEnumerator Turn ()
	{
		// Taking a new number makes the loop of any earlier Turn or Turn180 see turn != turns and
		// stop.
		int turn = ++turns;
		dir = 0;
		amount = UnityEngine.Random.Range (-100, 100);
		angle = transform.eulerAngles.y;
		// dir grows by frame time up to 1, so the heading sweeps from angle to angle plus amount
		// over about one second; with amount -40 it ends at angle - 40.
		while (dir < 1 && turn == turns) {
			dir += UnityEngine.Time.deltaTime;
			float newY = angle + dir * amount;
			Vector3 angles = transform.eulerAngles;
			angles.y = newY;
			transform.eulerAngles = angles;
			yield return null;
		}
	}

	public virtual IEnumerator Turn180 ()
	{
		int turn = ++turns;
		dir = 0;
		amount = 180;
		angle = transform.eulerAngles.y;
		while (dir < 1 && turn == turns) {
			dir += UnityEngine.Time.deltaTime;
			float newY = angle + dir * amount;
			Vector3 angles = transform.eulerAngles;
			angles.y = newY;
			transform.eulerAngles = angles;
			yield return null;
		}
	}

	public virtual void Pretendead ()
	{
		speed = 0;
		Instantiate (smokeEffect, transform.position, transform.rotation);
	}

	public virtual void OnCollisionEnter (Collision other)
	{
		// grabbed lets only the first skimmer contact reparent the baby, and making it kinematic
		// lets it move with the skimmer head's transform instead of by forces.
		if (other.gameObject.name == "PoolSkimmerHead" && !grabbed) {
			GetComponent<Rigidbody> ().isKinematic = true;
			transform.parent = other.transform;
			grabbed = true;
		}
	}

	public virtual void OnTriggerEnter ()
	{
		StartCoroutine (Turn180 ());
	}

	public virtual void Main ()
	{
	}

}
