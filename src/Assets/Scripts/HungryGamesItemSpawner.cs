/*
 * Spawns random weapons, traps, pickups and a turret at preset spot objects, one prefab per spot.
 * It uses PhotonNetwork.Instantiate, so every client gets the same objects. Each NetworkSpawn
 * method is called on its own. NetworkSpawnWeapons also makes every client show ovnString through
 * the ActivateStr RPC. Prefabs are created by name, so Photon must be able to load each one under
 * that name.
 */
using System;

[Serializable]
public class HungryGamesItemSpawner : UnityEngine.MonoBehaviour
{
	public UnityEngine.GameObject[] weapons;

	public UnityEngine.GameObject[] traps;

	public UnityEngine.GameObject[] pickups;

	public UnityEngine.GameObject[] weaponsPos;

	public UnityEngine.GameObject[] trapsPos;

	public UnityEngine.GameObject[] pickupsPos;

	public UnityEngine.GameObject turret;

	public UnityEngine.GameObject[] turretSpawnSpot;

	public UnityEngine.GameObject beginSpawnSpot;

	public UnityEngine.GameObject ovnString;

	public virtual void Start()
	{
		// Only the pickup spots are shuffled, and their order decides which spot each random
		// pickup lands on.
		ShuffleOrder(pickupsPos);
	}

	public virtual void Update()
	{
	}

	/// <summary>
	/// In-place shuffle. Integer Random.Range excludes its upper bound, so slot i swaps with a
	/// random slot from i to the end, possibly itself. With three items, slot 0 swaps with 0 to 2,
	/// slot 1 with 1 to 2, and slot 2 only with itself.
	/// </summary>
	public virtual void ShuffleOrder(UnityEngine.GameObject[] objs)
	{
		for (int i = 0; i < objs.Length; i++)
		{
			UnityEngine.GameObject temp = objs[i];
			int swapIndex = UnityEngine.Random.Range(i, objs.Length);
			objs[i] = objs[swapIndex];
			objs[swapIndex] = temp;
		}
	}

	public virtual void NetworkSpawnWeapons()
	{
		GetComponent<PhotonView>().RPC("ActivateStr", PhotonTargets.All, new object[0]);
		for (int i = 0; i < weaponsPos.Length; i++)
		{
			int index = UnityEngine.Random.Range(0, weapons.Length);
			// Weapons keep their prefab rotation; the spot supplies only the position.
			PhotonNetwork.Instantiate(weapons[index].name, weaponsPos[i].transform.position, weapons[index].transform.rotation, (byte)0);
		}
		PhotonNetwork.Instantiate(turret.name, turretSpawnSpot[UnityEngine.Random.Range(0, turretSpawnSpot.Length)].transform.position, turret.transform.rotation, (byte)0);
	}

	public virtual void NetworkSpawnTraps()
	{
		for (int i = 0; i < trapsPos.Length; i++)
		{
			int index = UnityEngine.Random.Range(0, traps.Length);
			PhotonNetwork.Instantiate(traps[index].name, trapsPos[i].transform.position, traps[index].transform.rotation, (byte)0);
		}
	}

	public virtual void NetworkSpawnPickups()
	{
		for (int i = 0; i < pickupsPos.Length; i++)
		{
			PhotonNetwork.Instantiate(pickups[UnityEngine.Random.Range(0, pickups.Length)].name, pickupsPos[i].transform.position, UnityEngine.Quaternion.identity, (byte)0);
		}
	}

	[PunRPC]
	public virtual void ActivateStr()
	{
		ovnString.SetActive(true);
	}

	/// <summary>
	/// All four random weapons and the first three pickups appear at the same spot, so pickups
	/// needs at least three entries.
	/// </summary>
	public virtual void NetworkSpawnBegin()
	{
		for (int i = 0; i < 4; i++)
		{
			int index = UnityEngine.Random.Range(0, weapons.Length);
			PhotonNetwork.Instantiate(weapons[index].name, beginSpawnSpot.transform.position, weapons[index].transform.rotation, (byte)0);
		}
		PhotonNetwork.Instantiate(pickups[0].name, beginSpawnSpot.transform.position, UnityEngine.Quaternion.identity, (byte)0);
		PhotonNetwork.Instantiate(pickups[1].name, beginSpawnSpot.transform.position, UnityEngine.Quaternion.identity, (byte)0);
		PhotonNetwork.Instantiate(pickups[2].name, beginSpawnSpot.transform.position, UnityEngine.Quaternion.identity, (byte)0);
	}

	public virtual void NetworkSpawnDadNightmaresWep()
	{
		for (int i = 0; i < weaponsPos.Length; i++)
		{
			// The upper bound weapons.Length - 1 is exclusive, so the last weapon is never chosen.
			// With five weapons, the index runs from 0 to 3.
			int index = UnityEngine.Random.Range(0, weapons.Length - 1);
			PhotonNetwork.Instantiate(weapons[index].name, weaponsPos[i].transform.position, weapons[index].transform.rotation, (byte)0);
		}
		PhotonNetwork.Instantiate(turret.name, turretSpawnSpot[UnityEngine.Random.Range(0, turretSpawnSpot.Length)].transform.position, turret.transform.rotation, (byte)0);
	}
}
