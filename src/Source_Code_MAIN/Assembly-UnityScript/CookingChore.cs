/*
 * Announces the cooking chore on the dad's client and, on completion, rewards the player and
 * reports the challenge. The two flags make each step run once.
 */
using UnityEngine;

public class CookingChore : MonoBehaviour
{
	PhotonNetworkManager netManager;
	public bool choreStarted;
	public bool choreCompleted;
	public int challengeId;
	
	GameObject bigAction;
	GameObject smallAction;
	
	public void  Start (){
		bigAction = GameObject.Find("CenterBig");
		smallAction = GameObject.Find("CenterSmall");
		
		netManager = GameObject.Find("NetworkManager").GetComponent<PhotonNetworkManager>();
		}
	
	public void  StartChore (){
		if (netManager.isDad && !choreStarted) {
			bigAction.SendMessage("ActionDone", "Chore Started");
			smallAction.SendMessage("ActionDone", "Cooking for Baby!");
			bigAction.SendMessage("PlaySound", 0);
			choreStarted = true;
		}
		}
	
	public void  ChoreCompleted ( GameObject chorePerson  ){
		if (netManager.isDad && !choreCompleted) {
			// Only the client owning chorePerson grants the random power-up, so other clients do
			// not grant it again.
			if (chorePerson.GetComponent<PhotonView>().owner.ID == PhotonNetwork.player.ID) {
				chorePerson.SendMessage("RandomPowerUp");
			}
			bigAction.SendMessage("ActionDone", "Chore Completed");
			bigAction.SendMessage("PlaySound", 0);
			netManager.playerObj.SendMessage("MasterCook");
			
			if (GameObject.Find("ChallengeManager"))
				GameObject.Find("ChallengeManager").GetComponent<ChallengeManager>().FinishChallenge(challengeId);
			
			choreCompleted = true;
		}
		}
}
