using UnityEngine;

public class GlassTable : MonoBehaviour
{
	public GameObject brokenTable; // Object spawned when broken
	public GameObject breakSound; // smash glass sound when broken
	public Transform spawnPos; // Where to spawn broken table

	// Networking
	private PhotonView netView;

	public void Start()
	{
		netView = GetComponent<PhotonView>();

		// Falls back to this table's own transform so the spawn calls below never read a null
		// spawnPos.
		if(!spawnPos) spawnPos = transform;
	}

	public void Interact(GameObject inputObj)
	{
		// Disable this table
		this.gameObject.SetActive(false);

		// Spawn a broken table
		Instantiate(brokenTable, transform.position, transform.rotation);
	}

	// Dad Interaction
	public void UseInteract(string[] input)
	{
		// When connected, every client, this one included, runs RPCUseInteract. The offline branch
		// does the same work directly.
		if(PhotonNetwork.connected)
			netView.RPC("RPCUseInteract", PhotonTargets.All, input[0], input[1]);
		else if(input[0].Substring(0, input[0].Length-5) == "Hammer")
		{
			// The last five characters of the name are cut off before comparing. A name shorter
			// than five characters throws here.
			if(GameObject.Find("GlassChallenge")) GameObject.Find("GlassChallenge").SendMessage("RemoveObj", this.gameObject);
			// Disable this table
			this.gameObject.SetActive(false);

			// Spawn a broken table
			Instantiate(brokenTable, spawnPos.position, spawnPos.rotation);
		}
	}
	/// <summary>
	/// Every client hides the table and plays the sound. Only the master client creates the broken
	/// table, so the room gets a single copy.
	/// </summary>
	[PunRPC]
	public void RPCUseInteract(string input1, string input2)
	{
		// Smash with hammer
		if(input1.Substring(0, input1.Length-5) == "Hammer")
		{
			if(GameObject.Find("GlassChallenge")) GameObject.Find("GlassChallenge").SendMessage("RemoveObj", this.gameObject);
			// Disable this table
			this.gameObject.SetActive(false);

			// Spawn a sound to alert baby of hazard
			if(breakSound) Instantiate(breakSound, transform.position, transform.rotation);

			// Spawn a broken table
			if(PhotonNetwork.isMasterClient)
				PhotonNetwork.Instantiate(brokenTable.name, spawnPos.position, spawnPos.rotation, 0);
		}
	}
}
