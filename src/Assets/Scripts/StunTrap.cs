/*
 * Traps the first baby that touches it through its FirstPersonController, then destroys itself.
 */
using System;

[Serializable]
public class StunTrap : UnityEngine.MonoBehaviour
{
	public virtual void OnTriggerEnter(UnityEngine.Collider other)
	{
		if (other.gameObject.GetComponent<BabyStats>() != null)
		{
			other.gameObject.GetComponent<UnityStandardAssets.Characters.FirstPerson.FirstPersonController>().Trap();
			UnityEngine.Object.Destroy(gameObject);
		}
	}
}
