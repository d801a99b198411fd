/*
 * Counts the dishes reported by DishTrigger's AddDish and SubtractDish messages and ends the dish
 * chore when curDishCount reaches totalDishes. Completion runs once on the dad's client. In co-op,
 * the chore doer's owning client gets a power-up, and in challenge mode the challenge is finished.
 */
using UnityEngine;

public class DishwareCount : MonoBehaviour
{
	public int curDishCount;
	public int totalDishes;
	public bool isDone;
	public GameObject gSC;
	
	public int choreNumber;
	public bool isChore;
	public string smallActionMessage = "Put all the dishes away!";
	public int challengeId;
	
	GameObject bigAction;
	GameObject smallAction;
	GameObject smallerAction;

	bool choreStarted;
	PhotonNetworkManager netManager;
	
	public void  Start (){
		gSC = GameObject.Find("GameStateController");
		
		bigAction = GameObject.Find("CenterBig");
		smallAction = GameObject.Find("CenterSmall");
		smallerAction = GameObject.Find("CenterSmaller");
		
		netManager = GameObject.Find("NetworkManager").GetComponent<PhotonNetworkManager>();
		}
	
	public void  AddDish ( string choreDoer  ){
		// The start announcement appears once, for the dad outside challenge mode.
		if (!choreStarted && netManager.isDad && !GameObject.Find("ChallengeManager")) {
			bigAction.SendMessage("ActionDone", "Chore Started");
			smallAction.SendMessage("ActionDone", smallActionMessage);
			bigAction.SendMessage("PlaySound", 0);
			choreStarted = true;
		}
		
		curDishCount++;
		
		CheckIfDone(choreDoer);
		}
	
	public void  SubtractDish (){
		curDishCount--;
		CheckIfDone("");
		}
	
	public void  StartChore ( int input  ){
		choreNumber = input;
		isChore = true;
		}
	
	public void  CheckIfDone ( object choreDoer  ){
		// The isDone flag latches, so later count changes never repeat the reward.
		if (curDishCount >= totalDishes && !isDone) {
			isDone = true;
			
			if (netManager.isDad) {
				if (!GameObject.Find("ChallengeManager")) {
					if (netManager.curGameMode == 3) {
						// choreDoer is the holder name passed through AddDish, while SubtractDish
						// passes an empty string.
						var holder = GameObject.Find((string) choreDoer);
						if (holder.GetComponent<PhotonView>().owner.ID == PhotonNetwork.player.ID) {
							if (!GameObject.Find("ChallengeManager")) {
								GameObject.Find((string)choreDoer).SendMessage("RandomPowerUp");
								GameObject.Find((string)choreDoer).SendMessage("DisplayComplete");
							}
						}
					}
				}
				else
					GameObject.Find("ChallengeManager").GetComponent<ChallengeManager>().FinishChallenge(challengeId);
			}
			
			//remove the trigger so it doesnt spam itself
			Destroy(GetComponent<DishTrigger>());
		}
		}
}
