using UnityEngine;
using System;

[System.Serializable]
public class DadlympicsSpawner : MonoBehaviour
{
	public GameObject sponge;
	public GameObject[] spongeSpawns;

	// Use this for initialization
	void Start ()
	{
	}

	// Update is called once per frame
	void Update ()
	{
	}

	public virtual void NetworkSpawnObjects ()
	{
		// PhotonNetwork.Instantiate loads the prefab by name, so sponge.name must match a loadable
		// prefab.
		PhotonNetwork.Instantiate (sponge.name, spongeSpawns [UnityEngine.Random.Range (0, spongeSpawns.Length)].transform.position, sponge.transform.rotation, 0);
	}

	public virtual void Main ()
	{
	}

}
