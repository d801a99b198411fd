/*
 * Pushes the ball along the fired direction. On its first contact only, it tells a baby or dad it
 * strikes that it was blasted.
 */
using UnityEngine;
using System;

[System.Serializable]
public class CannonBall : MonoBehaviour
{
	public Blaster blaster;
	public bool hit;
	// Use this for initialization
	void Start ()
	{
		gameObject.name = "Cannon Ball";
	}

	[PunRPC]
	public virtual void Fire (Vector3 dir, string name, string name2)
	{
		GetComponent<Rigidbody> ().AddForce (dir * 20, ForceMode.Impulse);
	}

	public virtual void OnCollisionEnter (Collision other)
	{
		if (other.collider.gameObject.GetComponent<BabyStats> () || other.collider.gameObject.GetComponent<DadPowerUps> ()) {

			if (!hit) {
				hit = true;
				other.collider.gameObject.SendMessage ("CannonBallBlasted");

			}
		}

		// Any collision sets hit, so a ball that first touches something else can no longer blast
		// anyone.
		hit = true;
	}

	public virtual void Main ()
	{
	}

}
