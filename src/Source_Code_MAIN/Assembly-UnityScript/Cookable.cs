using UnityEngine;

public class Cookable : MonoBehaviour
{
	public Color cookColor;
	private Color startCol;
	
	public bool cooking;
	
	private MeshRenderer mesh;
	public float cookTime;
	
	public string meatName = "Steak";
	public bool doneCooking;
	
	public AchievementManager achievementManager;
	public GameObject sizzleSound;
	
	public void  Start (){
		achievementManager = GameObject.Find("AchievementManager").GetComponent<AchievementManager>();
		mesh = GetComponent<MeshRenderer>();
		startCol = mesh.material.color;
		}
	
	public void  Update (){
		if (cooking && !doneCooking) {
			// Adding 1/8 per second brings the colour fully to cookColor after 8 seconds of
			// cooking.
			cookTime += Time.deltaTime / 8;
			
			//lerp the colour based on the time the object has been cooking
			if (cookTime < 1.0f)
				mesh.material.color = Color.Lerp(startCol, cookColor, cookTime);
			else {
				ChangeName("Well-Done ");
				// Set before DoneCooking so Update never runs the completion twice.
				doneCooking = true;
				
				DoneCooking();
			}
		}
		}

	
	public void  StartCooking (){
		cooking = true;
		Instantiate(sizzleSound, transform.position, transform.rotation);
		// A finished piece keeps its Well-Done prefix when cooked again.
		if (!doneCooking) {
			ChangeName("Rare ");
		}
		}
	
	public void  StopCooking (){
		cooking = false;
		}
	
	public void  DoneCooking (){
		if (GameObject.Find("ChallengeManager") && GameObject.Find("MeatChallenge"))
			GameObject.Find("MeatChallenge").SendMessage("AddMeat", meatName);
		
		gameObject.tag = "Food";
		//drop it from your hand if your dropping food
		if (gameObject.GetComponent<Grab>().holding != string.Empty)
			GameObject.Find(gameObject.GetComponent<Grab>().holding).SendMessage("DropItem2");
		var meatHolder = GameObject.Find(gameObject.GetComponent<Grab>().lastHolder);
		
		// Only the client owning the last holder adds the score, so it counts once.
		if (meatHolder.GetComponent<PhotonView>().owner.ID == PhotonNetwork.player.ID) {
			meatHolder.GetComponent<DadPowerUps>().ChangeScore(1);
		}
		
		Destroy(GetComponent<Grab>());
		Destroy(GetComponent<MakeSick>());
		
		if (GetComponent<Fork>())
			GetComponent<Fork>().enabled = true;
		
		//send a message to the oven which holds an amount of meat
		GameObject.Find("Oven").SendMessage("ChoreCompleted", meatHolder);
		
		// Achievement 0 counts every piece that finishes cooking.
		achievementManager.AddToAchievement(0, 1);
	}

	
	//rename the object with the cooked tag in front of the meat name
	public void  ChangeName ( string input  ){
		//objects get assigned numbers when they are spawned by the load object in the map, so keep the last characters
		gameObject.name = input + meatName + gameObject.name.Substring(gameObject.name.Length - 5, 5);
	}
	
	//transfer the time if a player picks it up midway
	public void  OnPhotonSerializeView ( PhotonStream stream , PhotonMessageInfo info  ){
		// Reads must follow the write order: cookTime, then cooking.
		if (stream.isWriting) {
			stream.Serialize(ref cookTime);
			stream.Serialize(ref cooking);
		}
		else {
			cookTime = (float) stream.ReceiveNext();
			cooking = (bool) stream.ReceiveNext();
		}
		}
}
