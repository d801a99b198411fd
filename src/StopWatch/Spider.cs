/*
 * Moves a spider that wanders, turning every ten seconds of walking or on collisions, until an
 * interaction makes it follow the named object and idle when close. It also drops up to poopCount
 * poops at random intervals; the master client spawns each poop, and every client plays the sound.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using Boo.Lang.Runtime;

[System.Serializable]
public class Spider : MonoBehaviour
{
	public Animator anim;
	public bool walking;
	public bool following;
	public Transform follower;
	public float speed;
	public float cooldown;
	public Rigidbody rb;
	//Pooping stuff.
	public GameObject poop;
	public Transform poopPos;
	public float poopTime;
	public float canPoopTime;
	public AudioSource poopSound;
	public AudioClip[] poopSounds;
	public int poopCount;
	public Spider ()
	{
poopCount = 2;
	}

	// Use this for initialization
	void Start ()
	{
		rb = GetComponent<Rigidbody> ();
		anim.SetBool ("idle", false);
		canPoopTime = UnityEngine.Random.Range (0, 180f);
		walking = true;
	}

	// Update is called once per frame
	void Update ()
	{
		poopTime += UnityEngine.Time.deltaTime;
		// Each poop waits a fresh random 0 to 180 seconds, and poopCount caps the total at two by
		// default.
		if (poopTime > canPoopTime && poopCount > 0) {
			poopTime = 0;
			poopCount -= 1;
			canPoopTime = UnityEngine.Random.Range (0, 180f);
			Poop ();
		}

		if (walking == true) {
			if (anim.GetBool ("idle")) {
				anim.SetBool ("idle", false);
			}
			transform.position = transform.position + UnityEngine.Time.deltaTime * speed * transform.forward;
			cooldown = cooldown + UnityEngine.Time.deltaTime;
			// TurnDoge zeroes cooldown before its first yield, so only one turn starts per ten
			// seconds of walking.
			if (cooldown >= 10) {
				StartCoroutine (TurnDoge ());
			}
		} else if (following) {
			// Beyond 3.5 units the spider faces the follower and walks toward it. Within that
			// range it switches to idle and, from the next frame on, turns to face the follower at
			// its own height.
			if (Vector3.Distance (transform.position, follower.position) > 3.5f) {
				transform.LookAt (follower);
				transform.position = transform.position + UnityEngine.Time.deltaTime * speed * transform.forward;
				if (anim.GetBool ("idle")) {
					anim.SetBool ("idle", false);
				}
			} else {
				if (!anim.GetBool ("idle")) {
					anim.SetBool ("idle", true);
				} else {
					transform.LookAt (new Vector3 (follower.position.x, transform.position.y, follower.position.z));
				}
			}
		}
	}

	public virtual void OnCollisionEnter (Collision other)
	{
		// cooldown only grows while walking, so the 0.25 second threshold keeps repeated contacts
		// from stacking turns.
		if (cooldown >= 0.25f && !following) {
			StartCoroutine (TurnDoge ());
		}
	}

	public virtual IEnumerator TurnDoge ()
	{
		cooldown = 0;
		// Picks a turn of 45 to 135 degrees in a random direction, spread over about one second of
		// frames.
		float rot = UnityEngine.Random.Range (45f, 135f) * Mathf.Sign (UnityEngine.Random.Range (-1f, 1f));
		float timer = 0;
		while (timer < 1) {
			timer += UnityEngine.Time.deltaTime;
			transform.Rotate (Vector3.up * rot * UnityEngine.Time.deltaTime);
			yield return null;
		}
	}

	public virtual void Interact (string name)
	{
		if (PhotonNetwork.connected) {
			GetComponent<PhotonView> ().RPC ("RPCInteract", PhotonTargets.All, name);
		}
	}

	[PunRPC]
	public virtual void RPCInteract (string name)
	{
		walking = false;
		following = true;
		follower = GameObject.Find (name).transform;
	}

	public virtual void Poop ()
	{
		if (PhotonNetwork.connected && PhotonNetwork.isMasterClient) {
			GetComponent<PhotonView> ().RPC ("RPCPoop", PhotonTargets.All);
		}
	}

	[PunRPC]
	public virtual void RPCPoop ()
	{
		UnityEngine.Debug.Log ("pooping");
		poopSound.clip = poopSounds [UnityEngine.Random.Range (0, poopSounds.Length)];
		poopSound.Play ();
		// Only the master client creates the networked poop, which then appears on every client,
		// and pushes it backward.
		if (!PhotonNetwork.isMasterClient) return;
		GameObject droppedPoop = PhotonNetwork.Instantiate (poop.name, poopPos.position, poop.transform.rotation, 0);
		droppedPoop.GetComponent<Rigidbody> ().AddForce (-transform.forward * 10f, ForceMode.Impulse);
	}

	public virtual void Main ()
	{
	}

}
