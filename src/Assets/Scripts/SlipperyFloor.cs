/*
 * Trap floor that slides a baby to whichever of its two child endpoints is nearer, over two
 * seconds, then shocks it and spawns an explosion. Start takes the first two children as the
 * endpoints, so the object needs at least two children in that order.
 */
using System;
using System.Collections;

[Serializable]
public class SlipperyFloor : UnityEngine.MonoBehaviour
{
	public UnityEngine.Transform endpoint1;

	public UnityEngine.Transform endpoint2;

	public UnityEngine.GameObject explosion;

	public virtual void Start()
	{
		endpoint1 = transform.GetChild(0);
		endpoint2 = transform.GetChild(1);
	}

	public virtual void OnTriggerEnter(UnityEngine.Collider other)
	{
		// This runs for every trigger entry, whether or not the object is a baby.
		UnityEngine.Object.Destroy(GetComponent<UnityEngine.Rigidbody>());
		if (other.gameObject.GetComponent<BabyStats>() != null)
		{
			// Being farther from endpoint1 sends the baby to endpoint2. Equal distances go to
			// endpoint1.
			if (UnityEngine.Vector3.Distance(other.transform.position, endpoint1.position) > UnityEngine.Vector3.Distance(other.transform.position, endpoint2.position))
			{
				// blasted is set to -1 here and again on every frame of the slide.
				other.gameObject.GetComponent<UnityStandardAssets.Characters.FirstPerson.FirstPersonController>().blasted = -1f;
				StartCoroutine(LerpToEndPoint(other.transform, endpoint2));
			}
			else if (UnityEngine.Vector3.Distance(other.transform.position, endpoint1.position) < UnityEngine.Vector3.Distance(other.transform.position, endpoint2.position))
			{
				other.gameObject.GetComponent<UnityStandardAssets.Characters.FirstPerson.FirstPersonController>().blasted = -1f;
				StartCoroutine(LerpToEndPoint(other.transform, endpoint1));
			}
			else
			{
				other.gameObject.GetComponent<UnityStandardAssets.Characters.FirstPerson.FirstPersonController>().blasted = -1f;
				StartCoroutine(LerpToEndPoint(other.transform, endpoint1));
			}
		}
	}

	public virtual IEnumerator LerpToEndPoint(UnityEngine.Transform baby, UnityEngine.Transform endpoint)
	{
		UnityEngine.Vector3 startPos = baby.position;
		UnityEngine.Vector3 dir = endpoint.position - startPos;
		// Zeroing y keeps the facing level, so the baby turns only around the vertical axis.
		dir.y = 0f;
		UnityEngine.Quaternion startRot = baby.rotation;
		UnityEngine.Quaternion endRot = UnityEngine.Quaternion.LookRotation(dir);
		float timeOrig = 2f;
		float timer = 0f;
		while (timer < timeOrig)
		{
			baby.gameObject.GetComponent<UnityStandardAssets.Characters.FirstPerson.FirstPersonController>().blasted = -1f;
			// Movement is linear, so after one of the two seconds the baby is halfway there. The
			// endpoint position is read every frame, so a moving endpoint is followed.
			baby.position = UnityEngine.Vector3.Lerp(startPos, endpoint.position, timer / timeOrig);
			baby.rotation = UnityEngine.Quaternion.Lerp(startRot, endRot, timer / timeOrig);
			timer += UnityEngine.Time.deltaTime;
			yield return new UnityEngine.WaitForSeconds(0f);
		}
		// Control goes back to the player once the slide ends.
		baby.gameObject.GetComponent<UnityStandardAssets.Characters.FirstPerson.FirstPersonController>().isOwner = true;
		StartCoroutine(baby.gameObject.GetComponent<BabyStats>().Shocked());
		// The explosion spawns at the floor's position, not the baby's.
		UnityEngine.Object.Instantiate<UnityEngine.GameObject>(explosion, transform.position, transform.rotation);
	}
}
