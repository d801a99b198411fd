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
		if ((UnityEngine.Object)((UnityEngine.Component)other).gameObject.GetComponent(typeof(UnityEngine.Rigidbody)) != (UnityEngine.Object)null)
		{
			cabinetToTrigger.PermaLockCabinet();
			if (!knobToTrigger.state)
			{
				StartCoroutine(knobToTrigger.Interact(((UnityEngine.Component)this).gameObject));
			}
			knobToTrigger.LockKnob();
			UnityEngine.Object.Destroy((UnityEngine.Object)((UnityEngine.Component)this).gameObject);
		}
	}
}
