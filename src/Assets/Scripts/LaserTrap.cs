/*
 * Casts a ray forward every frame, up to laserLength, against a fixed layer mask. It calls
 * LaserCook on any BabyStats it hits, once per frame while the beam touches it.
 */
using System;

[Serializable]
public class LaserTrap : UnityEngine.MonoBehaviour
{
	public UnityEngine.GameObject laserEffect;

	public float laserLength;

	public PhotonView netView;

	public virtual void Start()
	{
		laserEffect.SetActive(true);
		netView = GetComponent<PhotonView>();
	}

	public virtual void Update()
	{
		UnityEngine.RaycastHit hit = default(UnityEngine.RaycastHit);
		UnityEngine.Debug.DrawRay(transform.position, transform.forward * laserLength, UnityEngine.Color.green);
		// Only the first collider hit counts, so any object in the mask standing in front of a
		// baby blocks the beam.
		if (UnityEngine.Physics.Raycast(transform.position, transform.forward, out hit, laserLength, 134742529) && hit.collider.gameObject.GetComponent<BabyStats>() != null)
		{
			UnityEngine.Debug.Log("hit");
			hit.collider.gameObject.GetComponent<BabyStats>().LaserCook();
		}
	}
}
