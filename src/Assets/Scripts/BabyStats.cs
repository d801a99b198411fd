/*
 * Tracks one networked baby player's three damage meters (sickness, drownness and a signed heat)
 * and turns them into tint, health-bar, bloom and death. Flags set by triggers, RPCs and
 * coroutines make the meters rise or decay in Update. Update then shows whichever meter is largest
 * and calls Dead once a limit is passed. Weapon methods on the calling client send Photon RPCs to
 * all clients, and those RPCs raise sickness or apply effects. OnPhotonSerializeView streams the
 * three meters from the owner. Start must run before Update, because netManager and
 * achievementManager are only looked up there.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityStandardAssets.ImageEffects;
using UnityStandardAssets.Characters.FirstPerson;
using UnityEngine.UI;
public class BabyStats : MonoBehaviour {
	
		/// <summary>
		/// Sickness damage, where 0 is healthy and anything above 100 triggers Dead; the health bar
		/// fill is 1 - sickness/100.
		/// </summary>
		public float sickness;
		public float drownness;
		/// <summary>
		/// Signed: positive values mean burning and negative values mean freezing. Death comes
		/// above 100 or below -100.
		/// </summary>
		public float heat;
		public bool sick;
		public bool cooking;
		public bool drowning;
		public Renderer babyRend;

		public Color healthyColor;
		public Color sickColor;
		public Color burntColor;
		public Color drownColor;
		public Color freezeColor;
		public Color startColor;
		public Color gasolineColor;

		public Bloom bloomEffect;

		public GameObject sizzleSound;


		public GameObject mainCam;
		public GameObject deathCam;
		public FirstPersonController controlScript;

		public GameObject babyModel;
		public GameObject soSad;
		public GameObject smokeEffect;

		public GameObject headBone;

		public bool dead;
		/// <summary>
		/// Sickness added per second while sick is true. MakeSick accumulates it and MakeHealthy
		/// resets it to 1.
		/// </summary>
		public float sicknessFactor;

		public GameObject gameStateController;
		public Image healthObj;
		public Color healthyCol;
		public Color dyingCol;

		public GameObject fireStuff;

		public AudioSource yellSound;
		public bool isGasoline;

		public GameObject tempSiz;

	public AchievementManager achievementManager;
	public PhotonNetworkManager netManager;

	/// <summary>
	/// Challenge ids handed to BabyChallengeManager.FinishChallenge when the baby burns to death.
	/// </summary>
	int cookChallengeId = 3;
	int washerChallengeId = 4;
	int daddyCarChallengeId = 5;
	int babyToastered = 6;

        // Use this for initialization
        public void  Start (){
		netManager = GameObject.Find("NetworkManager").GetComponent<PhotonNetworkManager>();
		achievementManager = GameObject.Find("AchievementManager").GetComponent<AchievementManager>();
		gameStateController = GameObject.Find("GameStateController");
		
		// Only the owning client's baby binds the shared HealthObj image. Other copies keep
		// healthObj null unless it is assigned, so the health-bar updates in Update are skipped
		// for them.
		if(GetComponent<PhotonView>().isMine && healthObj == null){
			healthObj = GameObject.Find("HealthObj").GetComponent<Image>();
			healthObj.enabled = true;

		}
		// Kept so that GasolineClean and FireOff can restore the untinted colour after the
		// gasoline tint.
		startColor = babyRend.material.color;


		}
		/// <summary>
		/// Binds the health image named HealthObj followed by the given player string, instead of
		/// the single shared one.
		/// </summary>
		public void UseSplitUI(string player){
			healthObj = GameObject.Find("HealthObj" + player).GetComponent<Image>();
			healthObj.enabled = true;
		}
		
		public bool hasFloaty;
		public bool flattened = false;
		public float flattenedTimer =0;

		// Update is called once per frame
	public void  Update (){
	// HammeredRPC squashes the y scale to 0.25. After one second of accumulated frame time, the
	// scale y is set back to 0.75.
	if(flattened) flattenedTimer += Time.deltaTime;
	if(flattenedTimer >= 1) {
		flattened = false;
		flattenedTimer = 0;
		transform.localScale = new Vector3(transform.localScale.x, 0.75f, transform.localScale.z);
	}
		if(sick)
			sickness += (sicknessFactor * Time.deltaTime);
		
		//cooking stuff
	if(cooking) {
		// While cooking, heat rises 7.5 per second, so from 0 it passes 100 after about 13.3 s.
		// The controller is forced to run forward at full energy.
		heat += (7.5f * Time.deltaTime);
		controlScript.energy = 1;
		controlScript.yAxis = 1;
		controlScript.runButton = true;
	}
	else
	{
		// When not cooking, heat moves toward zero at 40 per second from either side.
		if(heat > 0)
			heat -= (Time.deltaTime * 40);
		if(heat < 0)
			heat += (Time.deltaTime * 40);
	}	
		
		//drowning stuff
		if(drowning)
			drownness += (6 * Time.deltaTime);
		
		else
		{
			if(drownness > 0)
				drownness -= (Time.deltaTime * 40);
		}
		
	//floaty stuff
	if(hasFloaty && drowning){
    // With a floaty, the baby's y position is pinned to 0 every frame while drowning. Drownness
    // still keeps rising.
    Vector3 jumpVel = transform.position;
    jumpVel.y =0;
    transform.position = jumpVel;
	}
	
	//change color
	if ((sickness >= Mathf.Abs(heat)) && (sickness >= drownness)){
		
		babyRend.material.SetColor("_Color", Color.Lerp(healthyColor, sickColor, sickness/ 100));
		if(healthObj != null){
			healthObj.color = Color.Lerp(healthyCol, dyingCol, sickness / 100);
			healthObj.fillAmount = 1 - (sickness / 100);
		}
		// Bloom is 0.25 - fraction*25, clamped to [-2, 0.25]. Sickness 5 gives -1, and it bottoms
		// out at -2 from sickness 9 upward.
		bloomEffect.bloomIntensity = Mathf.Clamp(0.25f - (sickness/ 100) * 25, -2, 0.25f) ;
	}
	else if ((drownness >= sickness) && (drownness >= Mathf.Abs(heat)))
	{
		babyRend.material.SetColor("_Color", Color.Lerp(healthyColor, drownColor, drownness/ 100));
		if(healthObj != null){
			healthObj.color = Color.Lerp(healthyCol, dyingCol, drownness / 100);
			healthObj.fillAmount = 1 - (drownness / 100);
		}
		bloomEffect.bloomIntensity = Mathf.Clamp(0.25f - (drownness/ 100) * 25, -2, 0.25f) ;

	}
		else
		{
			if(heat > 0)
				babyRend.material.SetColor("_Color", Color.Lerp(healthyColor, burntColor, heat/ 100));
			if(heat < 0)
				babyRend.material.SetColor("_Color", Color.Lerp(healthyColor, freezeColor, Mathf.Abs(heat) / 100));
			if(healthObj != null){
				healthObj.color = Color.Lerp(healthyCol, dyingCol, Mathf.Abs(heat) / 100);
				healthObj.fillAmount = 1 - (Mathf.Abs(heat) / 100);
			}
		// This uses signed heat, so a freezing baby (heat -50) computes 0.25 + 12.5, which clamps
		// to 0.25.
		bloomEffect.bloomIntensity = Mathf.Clamp(0.25f - (heat/ 100) * 25, -2, 0.25f) ;

		}
        
        // Game mode 2 overrides whatever bloom the branches above chose.
        if(netManager.curGameMode == 2) 
        {
            bloomEffect.bloomIntensity = 0.25f;
        }

    // The !dead guard makes each death path fire once. Drowning also adds to achievement 12.
    if (drownness > 100 && !dead)
    {
        Dead();
        achievementManager.AddToAchievement(12, 1);
    }
        
        
    if(sickness > 100 && !dead)
        {
            Dead();
        }
    
		// A heat death spawns smoke and calls Dead. Above 100 it also records the toast
		// achievement, feeds the meat challenge if both objects exist, and finishes all four
		// challenge ids.
		if((heat > 100 || heat < -100) && !dead){
		//kill them
				if(heat > 100){
					//toasted
					achievementManager.AddToAchievement(19, 1);
                    if (GameObject.Find("ChallengeManager") && GameObject.Find("MeatChallenge"))
                    {
                        GameObject.Find("MeatChallenge").SendMessage("AddMeat", "Baby");
                    }
				}
                if (heat > 100 && GameObject.Find("BabyChallengeManager"))
                {
                    GameObject.Find("BabyChallengeManager").GetComponent<BabyChallengeManager>().FinishChallenge(cookChallengeId);
                    GameObject.Find("BabyChallengeManager").GetComponent<BabyChallengeManager>().FinishChallenge(washerChallengeId);
                    GameObject.Find("BabyChallengeManager").GetComponent<BabyChallengeManager>().FinishChallenge(daddyCarChallengeId);
                    GameObject.Find("BabyChallengeManager").GetComponent<BabyChallengeManager>().FinishChallenge(babyToastered);
                }
                if (heat < -100)
				{
					//incredibly cold
					achievementManager.AddToAchievement(18, 1);
				}
				Instantiate(smokeEffect, transform.position, transform.rotation);
				Dead();

		}
		// In game mode 4 the meters are zeroed after the checks every frame, so they never
		// accumulate. Dead also returns early in that mode.
		if(netManager.curGameMode == 4){
			heat = 0;
			sickness = 0;
			drownness = 0;
		}
		}
	
		/// <summary>
		/// Factors stack: two calls of MakeSick(0.5) add 1.0 to the current rate.
		/// </summary>
		public void MakeSick (float factor){
			sicknessFactor += factor;
			if(!sick)
				sick = true;
		}
		
		public void RestoreHealth (){
			sickness = 0;
			sick = false;
		}
		
                /// <summary>
                /// Has no effect once the baby is dead.
                /// </summary>
                public void MakeHealthy (){
			if(!dead){
			sick = false;
			sicknessFactor = 1;
			}
        }
     
		/// <summary>
		/// Must be started as a coroutine. It runs for input/5 seconds, removing 10 sickness per
		/// second and never going below 0. For example, input 10 lasts 2 s and removes up to 20.
		/// </summary>
		public IEnumerator Heal (float input){
			float timer = 0;
			while(timer * 5 < input)
			{
				sickness -= (Time.deltaTime * 10);
				if(sickness < 0)
					sickness = 0;
				timer += Time.deltaTime;
				yield return null;
			}
		}
		
		/// <summary>
		/// Drains sickness at 25 per second until it reaches zero. The last frame can overshoot,
		/// which the clamp afterward corrects.
		/// </summary>
		public IEnumerator FullHeal(){
			while(sickness > 0)
			{
				sickness -= (Time.deltaTime * 25);
				yield return null;
			}
			if(sickness < 0)
					sickness = 0;
		}
	
		/// <summary>
		/// The gasoline RPC is sent first so that isGasoline is set when CookingOn runs, because
		/// CookingOn does nothing otherwise.
		/// </summary>
		public void LaserCook()
		{
			GetComponent<PhotonView>().RPC("ToggleGasoline",PhotonTargets.All , new object[]{true});
			GetComponent<PhotonView>().RPC("CookingOn",PhotonTargets.All , new object[]{} );
		}
		
		[PunRPC]
		public void CookingOn()
		{
			// Cooking starts only on a gasoline-coated baby. Fire from a trigger alone is ignored.
			if(isGasoline)
			{
				cooking = true;			
				fireStuff.SetActive(true);	
				achievementManager.AddToAchievement(11,1);
				if (yellSound != null)
				{
					yellSound.pitch = 1.25f;
				}
				// When the MuteBabyScreams preference is 1 and fireStuff has exactly 9 children,
				// its ninth child is destroyed.
				if(PlayerPrefs.GetInt("MuteBabyScreams", 0) == 1 && fireStuff.transform.childCount == 9)
					Destroy(fireStuff.transform.GetChild(8).gameObject);
				// Any earlier sizzle instance is destroyed, so at most one sizzle is tracked in
				// tempSiz.
				if(tempSiz != null)
					Destroy(tempSiz);
			tempSiz = Instantiate(sizzleSound, transform.position, transform.rotation);
			}
		}
	
		[PunRPC]
	public void GasolineClean(){
			// Returns the tint to startColor, still blended by the current sickness, and stops
			// cooking along with its effects.
			healthyColor = startColor;
			babyRend.material.SetColor("_Color", Color.Lerp(healthyColor, sickColor, sickness/ 100));
			isGasoline = false;
			cooking = false;
			fireStuff.SetActive(false);
			if(tempSiz != null)
				Destroy(tempSiz);
	}
	
	[PunRPC]
	public void FireOff()
	{

		// Same reset as GasolineClean, but it only acts while cooking is true.
		if(cooking){
			print("huh");
			healthyColor = startColor;
			babyRend.material.SetColor("_Color", Color.Lerp(healthyColor, sickColor, sickness/ 100));
			isGasoline = false;
			cooking = false;
			fireStuff.SetActive(false);
			Destroy(tempSiz);
		}
		
	}
	
		/// <summary>
		/// Clears only the flag. The fire objects and sizzle stay as they are.
		/// </summary>
		public void CookingOff(){
			cooking = false;
		}
	
	public void DrowningOn()
	{
		drowning = true;			
	}
	
	public void DrowningOff()
	{
		drowning = false;
	}
	
		[PunRPC]
	public void ToggleGasoline(bool input)
	{
			isGasoline = input;
			// Passing false only clears the flag. The gasoline tint stays until GasolineClean
			// runs.
			if(input)
			{
				healthyColor = gasolineColor;
				babyRend.material.SetColor("_Color", Color.Lerp(healthyColor, sickColor, sickness/ 100));

			}

	}
	
	/// <summary>
	/// Sets cooking and adds 200 heat per second for 0.5 s. Together with cooking's 7.5 per second,
	/// that pushes heat from 0 to about 103.75, past the death limit. Cooking stays true afterward.
	/// </summary>
	public IEnumerator Shocked()
	{
		float timer = 0;
		cooking = true;
		while(timer < 0.5f)
		{
			heat += (200 * Time.deltaTime);
			timer += Time.deltaTime;
			yield return null;
		}
	}
	/// <summary>
	/// Same burst as Shocked, exposed as an RPC.
	/// </summary>
	[PunRPC]
	public IEnumerator ShockedRPC()
	{
		float timer = 0;
		cooking = true;
		while(timer < 0.5f)
		{
			heat += (200 * Time.deltaTime);
			timer += Time.deltaTime;
			yield return null;
		}
	}
	
	/// <summary>
	/// Game mode 4 skips death entirely. In challenge mode, the baby is marked dead and, unless the
	/// challenge is already complete, its controls are disabled, the death messages are sent and
	/// the failed menu (12) is shown. Otherwise the death only takes effect while the game is not
	/// over, and it ends by sending BabyWins.
	/// </summary>
	public void Dead(){
        if (netManager.curGameMode == 4)
            return;//no need to run this in zombie mode
			
		//if we are in baby challenge mode
		if(GameObject.Find("BabyChallengeManager"))
		{
			dead = true;
			if (GameObject.Find("BabyChallengeManager").GetComponent<BabyChallengeManager>().isComplete == true)
				return;
			else
				dead = true;
            controlScript.enabled = false;
            babyModel.SendMessage("Death");
            headBone.SendMessage("Death");
			GameObject.Find("InGameMenu").SendMessage("ChangeToMenu", 12);//show failed menu
			return;
		}
            
        if(!gameStateController.GetComponent<GameStateController>().gameOver){
			// Only the owner announces the death in chat and switches to the death camera.
			if (GetComponent<PhotonView>().isMine)
				netManager.chatBox.GetComponent<RpcChat>().SendRPCWithName(" has died");
			if(yellSound != null){
                yellSound.loop = false;
			}
			if(healthObj != null)
				healthObj.enabled = false;
            dead = true;
			if(GetComponent<PhotonView>().isMine)
				deathCam.SetActive(true);
			controlScript.enabled = false;
			babyModel.SendMessage("Death");
			headBone.SendMessage("Death");
			gameStateController.SendMessage("BabyWins");
		}
		

	}
	public void DummyDead()
	{
		babyModel.SendMessage("Death");
	}
	
	/// <summary>
	/// The owner writes sickness, drownness and heat in that order, and receivers must read them
	/// back in the same order.
	/// </summary>
	public void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info){
		if(stream.isWriting){
			
			stream.Serialize(ref sickness);
			stream.Serialize(ref drownness);
			stream.Serialize(ref heat);
		}
		else
		{
			sickness = (float)stream.ReceiveNext();
			drownness = (float)stream.ReceiveNext();
			heat = (float)stream.ReceiveNext();

		}		
	}
	
	/// <summary>
	/// Touching an object named FireSource makes every client run CookingOn, which still requires
	/// isGasoline.
	/// </summary>
	public void OnTriggerEnter(Collider other){
		if(other.gameObject.name == "FireSource")
			GetComponent<PhotonView>().RPC("CookingOn", PhotonTargets.All);
	}
	
	
	//weapons
	public void PunchBaby(Vector3 dir){
		// Each weapon method sends its RPC only while connected; offline, the hit does nothing.
		if(PhotonNetwork.connected)
			GetComponent<PhotonView>().RPC("PunchBabyRPC",PhotonTargets.All , dir);
	}
	
	[PunRPC]
	public void PunchBabyRPC(Vector3 dir){
		// Knocks the baby along dir with strength 25 and adds 2.5 sickness.
		GetComponent<ImpactReceiver>().AddImpact(dir, 25);
		sickness += 2.5f;
	}
	
	public void trapDamage(){
		if(PhotonNetwork.connected)
			GetComponent<PhotonView>().RPC("RPCTrapDamage",PhotonTargets.All );
	}
	
	[PunRPC]
	public void RPCTrapDamage(){
		sickness +=5 ;
	}
	
	public void CannonBallBlasted(){
		if(PhotonNetwork.connected)
			GetComponent<PhotonView>().RPC("CannonBallBlastedRPC",PhotonTargets.All );
	}
	
		[PunRPC]
	public void CannonBallBlastedRPC(){
		sickness +=5 ;
	}
	
	public void Sworded(){
		if(PhotonNetwork.connected)
			GetComponent<PhotonView>().RPC("SwordedRPC",PhotonTargets.All );
	}
		[PunRPC]
	public void SwordedRPC(){
		sickness +=2 ;
	}
	
	public void Hammered(){
		if(PhotonNetwork.connected)
			GetComponent<PhotonView>().RPC("HammeredRPC",PhotonTargets.All );
	}
		[PunRPC]
	public void HammeredRPC(){
		sickness +=2 ;
		// Flattens the y scale to 0.25. Update restores it to 0.75 after one second.
		transform.localScale = new Vector3(transform.localScale.x, 0.25f, transform.localScale.z);
		flattened = true;
	}
	public void PoisonBaby(){
		if(PhotonNetwork.connected)
			GetComponent<PhotonView>().RPC("PoisonBabyRPC",PhotonTargets.All );
	}
		[PunRPC]
	public void PoisonBabyRPC(){
		// Adds 2/60 per call, so 60 calls add 2 sickness.
		sickness +=2f/60f ;
	}
}
