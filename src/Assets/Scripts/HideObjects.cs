/*
 * Deactivates every object listed in objsToHide when this component wakes up.
 */
using System;

[Serializable]
public class HideObjects : UnityEngine.MonoBehaviour
{
	public UnityEngine.GameObject[] objsToHide;

	public virtual void Awake()
	{
		for (int i = 0; i < objsToHide.Length; i++)
		{
			objsToHide[i].SetActive(false);
		}
	}
}
