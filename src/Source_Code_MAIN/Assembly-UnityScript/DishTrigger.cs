using UnityEngine;

public class DishTrigger : MonoBehaviour //this is used for dad's chores
{
	public GameObject triggerHolder;
	public int layerNum = 18; //18 is for the dish layer, 17 is for the dish rack. this is to ensure the player grabs it off of the counter
	public int layerNum2;
	public string stringUsage;
	
	public void  Start (){
		}
	
	public void  OnTriggerEnter ( Collider other  ){
		var isDish = false;
		// A matching layer or a matching name makes the object a dish.
		if (other.gameObject.layer == layerNum || other.gameObject.layer == layerNum2) {
			isDish = true;
		}
		if (stringUsage != null && other.gameObject.name.Length > 5) {
			// Drops the last 5 characters (the spawn number) before comparing. The length check
			// keeps at least one character.
			var nameSub = other.gameObject.name.Substring(0, other.gameObject.name.Length - 5);
			if (nameSub == stringUsage)
				isDish = true;
		}
		
		var netManager = GameObject.Find("NetworkManager").GetComponent<PhotonNetworkManager>();
		
		//if this is co op then send a message to the player using these items
		if (netManager.curGameMode == 3) {
			string holder = null;
			
			if (other.GetComponent<Grab>())
				holder = other.gameObject.GetComponent<Grab>().lastHolder;
			//send the message to the triggerholder only if the dish is held by someone
			//also it checks to make sure its not empty
			if (holder != null && holder != string.Empty) {
				// The score goes only to the client owning the holder. AddDish and SetChoreDoer
				// run on every client, so counts stay in step.
				if (GameObject.Find(holder).GetComponent<PhotonView>().owner.ID == PhotonNetwork.player.ID) {
					if (isDish) {
						GameObject.Find(holder).GetComponent<DadPowerUps>().ChangeScore(1);
					}
				}
				
				//gets called for other users along with the powerup score add
				if (isDish) {
					triggerHolder.SendMessage("AddDish", holder);
					//for the sink, adding a dirty or clean dish is added to the choreDoer variable
					other.gameObject.GetComponent<Grab>().SetChoreDoer(holder);
				}
			}
		}
		else {
			if (isDish) {
				// Outside co-op there is no chore doer to credit.
				triggerHolder.SendMessage("AddDish", string.Empty);
			}
		}
		}
	
	public void  OnTriggerExit ( Collider other  ){
		// Must classify objects the same way as OnTriggerEnter, or adds and subtracts stop
		// matching.
		var isDish = false;
		if (other.gameObject.layer == layerNum || other.gameObject.layer == layerNum2) {
			isDish = true;
		}
		
		if (stringUsage != null && other.gameObject.name.Length > 5) {
			var nameSub = other.gameObject.name.Substring(0, other.gameObject.name.Length - 5);
			if (nameSub == stringUsage)
				isDish = true;
		}
		
		var netManager = GameObject.Find("NetworkManager").GetComponent<PhotonNetworkManager>();
		
		//if this is co op then send a message to the player using these items
		if (netManager.curGameMode == 3) {
			// choreDoer was recorded on entry through SetChoreDoer. An object without Grab gives
			// an empty name.
			var choreDoer = other.GetComponent<Grab>() ? other.gameObject.GetComponent<Grab>().choreDoer : string.Empty;
			
			//subtract the count on all players
			if (isDish) {
				triggerHolder.SendMessage("SubtractDish");
			}
			
			//only subtract power up on the chore doer
			if (choreDoer != string.Empty && GameObject.Find(choreDoer).GetComponent<PhotonView>().owner.ID == PhotonNetwork.player.ID) {
				if (isDish) {
					GameObject.Find(choreDoer).SendMessage("ChangeScore", -1);
				}
			}
		}
		else {
			if (isDish) {
				triggerHolder.SendMessage("SubtractDish");
			}
		}
		}
}
