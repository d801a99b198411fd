/*
 * A one-time dad power-up: MakeSick marks broke and tints the third material green. On the owning
 * client it also posts three action messages and a sound, retags every object tagged Eat as DadEat
 * and removes its Fork component. Start must run first to find the action-text objects.
 */
using UnityEngine;

public class BreakingDad : MonoBehaviour {
	public bool broke;
	public SkinnedMeshRenderer dadSkin;
	GameObject bigAction;
	GameObject smallAction;
	GameObject smallerAction;
	// Use this for initialization
	public void Start () {
		bigAction = GameObject.Find("CenterBig");
		smallAction = GameObject.Find("CenterSmall");
		smallerAction = GameObject.Find("CenterSmaller");
	}
	
	public void MakeSick () { //dad can now eat all dangerous objects
		// The broke guard makes the power-up apply only once.
		if(!broke){
			broke = true;
			dadSkin.materials[2].color = Color.green;
			if(GetComponent<PhotonView>().isMine){
			bigAction.SendMessage("ActionDone", "Chore Completed");
			smallAction.SendMessage("ActionDone", "Power up earned: " + "Breaking Dad");
			smallerAction.SendMessage("ActionDone", "You can now eat all dangerous objects");
			bigAction.SendMessage("PlaySound", 0);
			// Retagging and the messages happen only on the owning client.
			GameObject[] foods = GameObject.FindGameObjectsWithTag("Eat");
			for(int i = 0; i < foods.Length; i++)
			{
				foods[i].tag = "DadEat";
				Fork sharpie = foods[i].GetComponent<Fork>();
				if(sharpie)
					Destroy (sharpie);
			}
			}
		}
	}
}
