/*
 * Plays the impact clip at a random pitch from 0.75 to 0.95 on hits with relative speed of 0.5 or
 * more, with volume clamped to 0.5..1.5. It also plays the clip during sustained contact faster
 * than 2.5.
 */
using UnityEngine;

[System.Serializable]
public class ImpactSound : MonoBehaviour {

	AudioSource aud;
	public AudioClip clip;

	// Use this for initialization
	void Start () {
		aud = GetComponent<AudioSource>();
	}
	
	void OnCollisionEnter (Collision hit) {
		if(hit.relativeVelocity.magnitude >= 0.5f && (aud.time > 0.01f || aud.isPlaying == false)) {
			aud.pitch = Random.Range(0.75f, 0.95f);
			aud.PlayOneShot(clip, Mathf.Clamp(hit.relativeVelocity.magnitude, 0.5f, 1.5f));
		}
	}

	void OnCollisionStay (Collision hit) {
		if(hit.relativeVelocity.magnitude >= 2.5f && (aud.time > 0.01f || aud.isPlaying == false)) {
			aud.pitch = Random.Range(0.75f, 0.95f);
			aud.PlayOneShot(clip);
		}
	}
}
