using UnityEngine;

public class InsideMicrowave : MonoBehaviour
{
	public GameObject[] items;

	private bool choreStarted = false;

	private GameObject bigAction;
	private GameObject smallAction;

	private PhotonNetworkManager netManager;

	public void Start()
	{
		bigAction = GameObject.Find("CenterBig");
		smallAction = GameObject.Find("CenterSmall");
		netManager = GameObject.Find("NetworkManager").GetComponent<PhotonNetworkManager>();
	}

	public void OnTriggerEnter(Collider other){
		// If this is a microwavable object
		Microwavable microwable = other.gameObject.GetComponent<Microwavable>();
		// Only objects with Microwavable are tracked, both on entry and on exit.
		if(microwable != null)
			AddTo(other.gameObject);
	}

	public void OnTriggerExit(Collider other){
		// If this is a microwavable object
		Microwavable microwable = other.gameObject.GetComponent<Microwavable>();
		if(microwable != null)
			Remove(other.gameObject);
	}

	// Function called on object when added in microwave
	public void AddTo(GameObject input)
	{
		// If there is an empty slot
		for(int i = 0; i < items.Length; i++)
		{
			if(items[i] == null)
			{
				items[i] = input;

				// If pill, start chore
				if(!choreStarted && input.name.Length > 4 && netManager.isDad && input.name.Substring(0, 4) == "Pill")
				{
					bigAction.SendMessage("ActionDone", "Chore Started");
					smallAction.SendMessage("ActionDone", "Nuke that pill!");
					bigAction.SendMessage("PlaySound", 0);
					// Pill Nuke Done
					choreStarted = true;
				}

				return;
			}
		}
		// If no empty slot, expand items array
		GameObject[] items2 = new GameObject[items.Length+1];
		items2[items.Length] = input;
		items.CopyTo(items2, 0);
		items = items2;

		// If pill, start chore
		if(!choreStarted && input.name.Length > 4 && netManager.isDad && input.name.Substring(0, 4) == "Pill")
		{
			bigAction.SendMessage("ActionDone", "Chore Started");
			smallAction.SendMessage("ActionDone", "Nuke that pill!");
			bigAction.SendMessage("PlaySound", 0);
			// Pill Nuke Done
			choreStarted = true;
		}
	}

	// Function called on object when removed from microwave
	public void Remove(GameObject input)
	{
		for(int i = 0; i < items.Length; i++)
		{
			// Clears the first matching slot only. Slots are not compacted; later adds reuse the
			// gaps.
			if(items[i] == input)
			{
				items[i] = null;
				break;
			}
		}
	}

	// Signals that the countdown in the microwave is finished
	public void CookEnded(float cookTime)
	{
		// Cook all objects in microwave per second cooked
		for(int i = 0; i < items.Length; i++)
		{
			if(items[i] != null)
				items[i].SendMessage("CookedFor", cookTime);
		}
	}
}
