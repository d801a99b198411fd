/*
 * One-shot trigger. The first rigidbody to enter permanently locks the cabinet, turns the oven
 * knob on if it is off, locks the knob and then removes the trigger.
 */
using System;

[Serializable]
public class TriggerCabinet : UnityEngine.MonoBehaviour
{
	public Cabinet4 cabinetToTrigger;

	public Oven knobToTrigger;

	public virtual void Start()
	{
	}

	public virtual void OnTriggerEnter(UnityEngine.Collider other)
	{
		if (other.gameObject.GetComponent<UnityEngine.Rigidbody>() != null)
		{
			cabinetToTrigger.PermaLockCabinet();
			if (!knobToTrigger.state)
			{
				StartCoroutine(knobToTrigger.Interact(gameObject));
			}
			knobToTrigger.LockKnob();
			UnityEngine.Object.Destroy(gameObject);
		}
	}
}
