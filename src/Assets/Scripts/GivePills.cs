using System.Collections;
using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;

public class GivePills : MonoBehaviour
{
	public PhotonView netView;

	public float healAmount = 25; // Amount restored to babies sickness

	public AchievementManager achievementManager;

	// Baby Powerups
	public FirstPersonController baby;
	public GameObject headCam;
	public int challengeId = 8;

	// Text
	private GameObject actionText;

	// Start
	public void Start()
	{
		// Get Achievement Manager
		achievementManager = GameObject.Find("AchievementManager").GetComponent<AchievementManager>();

		netView = GetComponent<PhotonView>();

		// Text
		actionText = GameObject.Find("ActionText");
	}

	// Interaction with Dad
	public IEnumerator UseInteract(string[] input)
	{
		// Online, the RPC goes to all clients including this one. Offline, the effect is applied
		// locally after the delay.
		if(PhotonNetwork.connected)
			netView.RPC("RPCUseInteract", PhotonTargets.All, input[0], input[1]);
		else
		{
			// Let animation play
			yield return new WaitForSeconds(0.25f);

			// If a pill is given to a baby
			if(input[0].Substring(0, input[0].Length-5) == "Pill" &&
				input[1].Substring(0, 3) == "Dad")
			{
				// Heal
				this.gameObject.SendMessage("MakeHealthy");
				Destroy(GameObject.Find(input[0]));
			}
		}
	}

	[PunRPC]
	public void RPCUseInteract(string input1, string input2)
	{
		Debug.Log(input1);
		Debug.Log(input2);
		// If a pill is given to a baby
		if(input1.Substring(0, input1.Length-5) == "Pill" &&
			input2.Substring(0, 3) == "Dad")
		{
			// Connected UI text
			if(netView.isMine)
				actionText.SendMessage("ActionDone", "Your Daddy gives you a Pill");
			else
				achievementManager.AddToAchievement(1, 1); // Challenger Dad Challenge

			// Heal
			this.gameObject.SendMessage("MakeHealthy");
			// Destroy takes effect at the end of the frame, so GameObject.Find(input1) below still
			// finds the pill.
			Destroy(GameObject.Find(input1));
		}

		// If baby power-up held
		if(GameObject.Find(input1))
		{
			// Heal baby with food
			if(GameObject.Find(input1).tag == "Food" &&
			input2.Substring(0, 3) == "Dad")
			{
				// The owner gets the message; every other client counts toward the achievement
				// instead.
				if(netView.isMine)
					actionText.SendMessage("ActionDone", "Your Daddy gives you a " + input1.Substring(0, input1.Length-5));
				else
					achievementManager.AddToAchievement(5, 1); // Challenger Baby Challenge

				// Heal
				this.gameObject.SendMessage("Heal", healAmount);
				Destroy(GameObject.Find(input1));
			}

			// If holding floaty
			if(GameObject.Find(input1).tag == "Floaty" &&
			input2.Substring(0, 3) == "Dad")
			{
				GameObject floaty = GameObject.Find(input1);

				// The floaty is dropped from Dad first, then re-parented to the baby.
				GameObject.Find(input2).SendMessage("DropItem");

				// Baby has Floaty to stop it from drowning in the sink
				this.gameObject.GetComponent<BabyStats>().hasFloaty = true;
				floaty.transform.parent = this.transform;
				floaty.transform.localPosition = new Vector3(0, 0, -0.26f);
				floaty.transform.localRotation = Quaternion.identity;
				floaty.transform.localScale = new Vector3(20, 20, 20);
				// Kinematic, collider off and network sync off, so it just rides along with the
				// baby. Layer 2 is Unity's Ignore Raycast layer.
				floaty.GetComponent<Rigidbody>().isKinematic = true;
				floaty.GetComponent<BoxCollider>().enabled = false;
				floaty.GetComponent<NetworkMovementRB>().enabled = false;
				floaty.layer = 2;
			}

			// If baby with knife comes in contact with dad in the bath
			if(input1.StartsWith("Knife") &&
			GameObject.Find("NetworkManager").GetComponent<PhotonNetworkManager>().curGameMode == GameMode.Singleplayer &&
			input2.Substring(0, 4) == "Baby")
			{
				// In the challenge this adds 95 more, bringing the total to 100.
				this.gameObject.GetComponent<BabyStats>().sickness += 5;

				// End Challenge if Active
				if(GameObject.Find("BabyChallengeManager"))
				{
					this.gameObject.GetComponent<BabyStats>().sickness += 95;
					this.gameObject.GetComponent<BabyStats>().DummyDead();
					GameObject.Find("BabyChallengeManager").GetComponent<BabyChallengeManager>().FinishChallenge(challengeId);

					// Destroy Self so AchiManager does not trigger again
					Destroy(this.transform.GetChild(0).GetComponent<PoolBaby>());
					// The component goes away only at the end of the frame, so the checks below
					// still run in this call.
					Destroy(this);
				}
			}

			// If baby with handcuffs
			if(input1.StartsWith("Handcuffs") &&
			input2.Substring(0, 4) == "Baby")
			{
				GameObject.Find(input2).SendMessage("DropItem");

				GameObject cuff = GameObject.Find(input1);

				// Baby has Handcuff so they can't put on their pants
				this.gameObject.GetComponent<FirstPersonController>().hasCuffs = true;
				cuff.GetComponent<BoxCollider>().enabled = false;
				cuff.transform.parent = this.transform;
				cuff.transform.localPosition = new Vector3(0, 0, -0.5f);
				cuff.transform.localRotation = Quaternion.identity;
				cuff.transform.localScale = new Vector3(1, 1, 1);
				cuff.GetComponent<Rigidbody>().isKinematic = true;
				cuff.layer = 2;
				cuff.GetComponent<NetworkMovementRB>().enabled = false;
			}

			// If butter makes baby not able to hold items
			if(input1.StartsWith("Butter"))
			{
				ItemTargeting itemTarg = this.gameObject.GetComponent<ItemTargeting>();
				if(itemTarg.heldItem) itemTarg.DropItem();
				if(itemTarg.heldLeftItem) itemTarg.DropLeftItem();
				if(netView.isMine)
					actionText.SendMessage("ActionDone", "You've been buttered up");

				itemTarg.butteredUp = true;

				Destroy(GameObject.Find(input1));
			}

			// If head camera used by baby
			if(input1.Length >= 11)
			{
				if(input1.Substring(0, 11) == "Head Camera"){
					headCam.GetComponent<MeshRenderer>().enabled = true;
					if(netView.isMine)
						actionText.SendMessage("ActionDone", "Someone is watching you");
					Destroy( GameObject.Find(input1) );
				}
			}
		}
		// If Dad gets sniped by Mom
		else if(input1 == "Dad hands")
		{
			if(input2.Substring(0, 3) == "Dad" ||
			   input2.Substring(0, 3) == "Ove")
			{
				GameObject dad = GameObject.Find(input2);

				// Dad can only restrain when the baby's energy is below 1.
				if(!(gameObject.GetComponent<FirstPersonController>().energy >= 1 ))
				{
					gameObject.GetComponent<FirstPersonController>().restrainer = dad;
					gameObject.GetComponent<FirstPersonController>().RestrainHeld(input2);
					dad.GetComponent<DadItemTargeting>().heldBaby = gameObject;
					dad.GetComponent<DadItemTargeting>().heldItem = gameObject.transform;
				}
			}

		}
	}

	[PunRPC]
	public void ChangeHealAmt(float input)
	{
		// Changes the amount the food branch heals by.
		healAmount = input;
	}
}
