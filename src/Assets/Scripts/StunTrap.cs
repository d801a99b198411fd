using System;

[Serializable]
public class StunTrap : UnityEngine.MonoBehaviour
{
	public virtual void OnTriggerEnter(UnityEngine.Collider other)
	{
		if ((UnityEngine.Object)((UnityEngine.Component)other).gameObject.GetComponent(typeof(BabyStats)) != (UnityEngine.Object)null)
		{
			((UnityStandardAssets.Characters.FirstPerson.FirstPersonController)(object)((UnityEngine.Component)other).gameObject.GetComponent(typeof(UnityStandardAssets.Characters.FirstPerson.FirstPersonController))).Trap();
			UnityEngine.Object.Destroy((UnityEngine.Object)((UnityEngine.Component)this).gameObject);
		}
	}
}
