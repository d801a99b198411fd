/*
 * SpawnPoop creates count local copies of the poop prefab at the spawn point; a count of zero or
 * less creates none.
 */
using UnityEngine;
using System;

[System.Serializable]
public class poopspawner : MonoBehaviour
{
	public GameObject poop;

	public Transform poopSpawnPos;
	// Use this for initialization
	void Start ()
	{
	}

	public virtual void SpawnPoop (int count)
	{
		for (int i = 0; i < count; i++) {
			Instantiate (poop, poopSpawnPos.position, poopSpawnPos.rotation);
		}
	}

	public virtual void Main ()
	{
	}

}
