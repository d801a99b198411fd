using UnityEngine;

//Use for spawning objects over the network

// Place on item spawn
public class ItemSpawner : MonoBehaviour
{
	public GameObject[] lowTierPos; // Where you have the choice of what to spawn
	public GameObject[] lowTierObj; // What you can spawn

	public GameObject[] midTierPos; // Where you have the choice of what to spawn
	public GameObject[] midTierObj; // What you can spawn
	public int[] chanceOfSpawnMid; // Percent chances of each spawning

	public Transform[] keySpawns; // The three place where the Key can spawn
	public GameObject key; // The key

	public Transform[] upstairsDrawers; // Left/Right Top Drawers
	public GameObject[] upstairsObj; // Objects you can spawn on the bed

	public Transform[] specialPos; // Special Object Spawns
	public GameObject[] specialObj; // Special Objects
	public float[] specialSpawnChance; // Chance to spawn special object

	public void Start()
	{
		// After the shuffle, each lowTierObj[i] lands on a distinct random position. lowTierPos
		// needs at least as many entries as lowTierObj.
		ShuffleOrder(lowTierPos);
		ShuffleOrder(midTierPos);
	}

	// Shuffle pos arrays
	public void ShuffleOrder(GameObject[] objs)
	{
		for (int t = 0; t < objs.Length; t++ )
		{
			GameObject tmp = objs[t];
			// The upper bound is exclusive, so r runs from t to Length-1 and every order is
			// equally likely. An empty array is left as it is.
			int r = Random.Range(t, objs.Length);
			objs[t] = objs[r];
			objs[r] = tmp;
		}
	}

	// Called by network manager on the kitchen item spawner
	public void NetworkSpawnObjects()
	{
		// Spawn all low tier objs
		for(int i = 0; i < lowTierObj.Length; i++)
		{
			// Found no bugs but this should not spawn empty spaces
			if(lowTierPos[i])
				PhotonNetwork.Instantiate(lowTierObj[i].name, lowTierPos[i].transform.position, Quaternion.identity, 0);
		}

		NetworkSpawnObjects2();
	}

	// Called in NetworkSpawnObjects since bananas cause the order
	// to break, spawning everything on the fridge position
	public void NetworkSpawnObjects2()
	{
		// Spawn midTier 
		for(int i = 0; i < midTierObj.Length; i++)
		{
			// Rolls run 0 to 99, so a chance of 30 spawns in 30 of 100 rolls. 0 never spawns and
			// 100 always does. Each item picks its own position, so two may share one.
			var chance = Random.Range(0, 100);
			if(chance < chanceOfSpawnMid[i])
			{
				// Found no bugs but this should not spawn empty spaces
				if(midTierObj[i])
					PhotonNetwork.Instantiate(midTierObj[i].name, midTierPos[Random.Range(0, midTierPos.Length)].transform.position, Quaternion.identity, 0);
			}
		}

		SpawnKey();
		SpawnSpecialObjs();
	}

	public void SpawnUpstairsObjs()
	{
		// Left Top Drawer
		for(int i = 0; i < upstairsObj.Length; i++)
		{
			// Each object picks a drawer on its own, so several can land in the same drawer.
			PhotonNetwork.Instantiate(upstairsObj[i].name, upstairsDrawers[Random.Range(0, upstairsDrawers.Length)].gameObject.transform.position, Quaternion.identity, 0);
		}
	}

	public void SpawnSpecialObjs()
	{
		for(int i = 0; i < specialObj.Length; i++)
		{
			var spawnCheck = Random.Range(0, 100);
			// With a float chance of 12.5, rolls 0 to 12 pass, which is 13 in 100.
			if(spawnCheck >= specialSpawnChance[i]) continue; // Random Check
			PhotonNetwork.Instantiate(specialObj[i].name, specialPos[Random.Range(0, specialPos.Length)].gameObject.transform.position, Quaternion.identity, 0);
		}
	}

	public void SpawnKey()
	{
		// keySpawns must not be empty. Exactly one key spawns.
		int rand = Random.Range(0, keySpawns.Length);
		PhotonNetwork.Instantiate(key.name, keySpawns[rand].position, Quaternion.identity, 0);
	}
}
