/*
 * Casts a ray each frame from a player's camera to find what the player is looking at, shows its
 * name or an action on a reticle and sight text, and turns the interact flag into SendMessage
 * calls on the target or into grabbing and dropping items. Three hand slots (heldItem,
 * heldLeftItem, heldItem2) are filled by the Set methods and emptied by the Drop methods. While a
 * Photon connection is up, the Drop methods go through PunRPC methods so that every client clears
 * its copy. Update also runs punch and knife cooldowns and a timed butter state that blocks
 * SetItem and SetLeftItem.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class ItemTargeting : MonoBehaviour
{

	public Image reticle;
	public Text textComp;
	public float rayDis = 1f;

	public Transform cam;
	public Camera camComp;

	public Transform heldItem;
    public Transform heldLeftItem;
	public Transform heldItem2;

	/// <summary>
	/// Result of the latest raycast; the drop RPCs read hit.point from it, so where a dropped item
	/// lands depends on what was targeted in the most recent Update.
	/// </summary>
	public RaycastHit hit;

	public UnityStandardAssets.Characters.FirstPerson.FirstPersonController fpsController;

	GameObject actionText;
	GameObject curTarget;
	object useLayer;

    public int playerNum = 1;
    /// <summary>
    /// Input flags set from outside; Update reads them but never clears them, so each stays in
    /// effect until whatever sets it changes it.
    /// </summary>
    public bool interactButton;
    public bool dropLeft;
    public bool useLeft;

	

    public BabyStats babyStats;
    public AchievementManager achievementManager;

    /// <summary>
    /// Cooldowns in seconds: each count grows by frame time and unlocks its action once it reaches
    /// the matching cool value; counts start equal to their cool values, so the first punch or
    /// knife use is ready at once.
    /// </summary>
    public float punchCool = 0.25f;
    public float punchCount = 0.25f;
    public float knifeCool = 0.25f;
    public float knifeCount = 0.25f;

    public bool canPunch;
    public bool canKnife;

	/// <summary>
	/// While butteredUp is set, butterTimer runs up to butterLength seconds and then both reset;
	/// SetItem and SetLeftItem refuse items during that time.
	/// </summary>
	public bool butteredUp;
	public float butterTimer;
	public float butterLength = 30.0f;




    /// <summary>
    /// Reticle and sight text are looked up only when still null, so UI set by a UseSplitUI call
    /// made before Start is kept, while a call made after Start replaces these.
    /// </summary>
    public void Start()
    {
        achievementManager = GameObject.Find("AchievementManager").GetComponent<AchievementManager>();

		useLayer = LayerMask.NameToLayer("Useable");


        if (reticle == null)
        {
            reticle = GameObject.Find("Reticle").GetComponent<Image>();
        }
        if (textComp == null)
        {
            textComp = GameObject.Find("SightText").GetComponent<Text>();
        }
		actionText = GameObject.Find ("ActionText");
	}

    /// <summary>
    /// Appends the player string to "Reticle" and "SightText" to find per-player copies; if Find
    /// returns null, the GetComponent call throws, so those objects must exist.
    /// </summary>
    public void UseSplitUI(string player)
    {
        reticle = GameObject.Find("Reticle" + player).GetComponent<Image>();
        textComp = GameObject.Find("SightText" + player).GetComponent<Text>();
    }

	public void Update ()
	{
		bool allowControl = true;
		



		// With butterLength 30, butteredUp ends on the first frame the accumulated time reaches 30
		// seconds.
		if( butteredUp == true)
		{
			butterTimer += Time.deltaTime;
		}
		
		if( butterTimer >= butterLength)
		{
			butteredUp = false;
			butterTimer = 0;
		}

        punchCount += Time.deltaTime;
        knifeCount += Time.deltaTime;

        // The flags only turn true here; the punch and knife branches below clear them and zero
        // the count, so with the default 0.25 the next use becomes possible a quarter second
        // later.
        if (punchCount >= punchCool)
        {
            canPunch = true;
        }
        if (knifeCount >= knifeCool)
        {
            canKnife = true;
        }



        // Targeting runs only while this player's camera is enabled.
        if (camComp.enabled == allowControl)
        {
            // ButtonDown goes to the left-hand item on every frame that useLeft stays set.
            if (useLeft && heldLeftItem)
            {
                heldLeftItem.SendMessage("ButtonDown");
            }

            var forward = cam.TransformDirection(Vector3.forward);
            // The mask (1<<8)|(1<<11)|(1<<6) equals 2368 and limits the ray to layers 6, 8 and 11
            // within rayDis units; hit is overwritten each frame and holds a null collider when
            // nothing is struck.
            var myCast = Physics.Raycast(cam.position, forward, out hit, rayDis, (1 << 8) | (1 << 11) | (1 << 6));
            

            //No Hand Held
            if (hit.collider != null && !heldItem2 && hit.collider.gameObject != gameObject)
            {
                // This branch needs a hit, an empty heldItem2 slot and a collider not on this
                // object. It starts from a white reticle at 0.25 alpha and empty text, which later
                // branches override.
                curTarget = null;
                textComp.text = String.Empty;
                reticle.color = Color.white;
                float reticleAlpha = 0.25f;
                var reticleColor = reticle.color;

                reticleColor.a = reticleAlpha;
                reticle.color = reticleColor;

                curTarget = hit.transform.gameObject;

                // Pet targets get a label and, on interact, Interact with this object's name; they
                // then also pass through the tag chain below, which rebuilds the label and, unless
                // the layer is 20, sends Interact again with this GameObject.
                if (hit.transform.tag == "Pet")
                {
                    textComp.text = "Pet " + hit.transform.name;
                    if (interactButton)
                    {
                        
                        Debug.Log("you petted the doge");
                        hit.transform.gameObject.SendMessage("Interact", gameObject.name);
                    }
                }
		
                // Interacting while holding a right-hand item and aiming at a layer-0 object drops
                // the item; the tag chain below still runs in the same frame with the same
                // interactButton.
                if ( curTarget.gameObject.layer == 0 && interactButton && heldItem)
                {
                    DropItem();
                }
                
		        // Untagged, DadBod and Douse Body In objects skip this block and go to the special
		        // cases below, so the Foam and layer 20/26 branches are reached only for Untagged
		        // or DadBod targets.
		        if (curTarget.tag != "Untagged" && curTarget.tag != "DadBod" && curTarget.tag != "Douse Body In")
		        {
                    reticle.color = Color.green;
                    reticleAlpha = 0.75f;
                    reticleColor = reticle.color;
                    reticleColor.a = reticleAlpha;
                    reticle.color = reticleColor;

			        textComp.text = curTarget.name;

			        if( curTarget.tag == "Use"){
				
				        // Clamp keeps Substring in range for names shorter than three characters;
				        // an eight-character name starting with "Dad" is shown as just "Dad".
				        if (curTarget.name.Substring(0,Mathf.Clamp(curTarget.name.Length,0,3)) == "Dad" && curTarget.name.Length == 8)
				        {
					        textComp.text = "Dad";
				        }
				        
				        // In game mode 2, with a held item aimed at a target carrying BabyStats,
				        // health is shown and UseInteract is sent with the item name and this
				        // object's name, without the knife cooldown.
				        if (heldItem && GameObject.Find("NetworkManager").GetComponent<PhotonNetworkManager>().curGameMode == 2 && hit.transform.gameObject.GetComponent<BabyStats>())
				        {

                            // Health is 100 minus sickness in the format "#.0": sickness 37.5
                            // shows "62.5", and a value under 1, such as 0.5, prints as ".5".
                            // Substring drops the last five characters of the item name.
                            textComp.text = "Use " + heldItem.gameObject.name.Substring(0, heldItem.gameObject.name.Length - 5) + " on " + curTarget.name + "\n" + "Health: " + (100-hit.transform.gameObject.GetComponent<BabyStats>().sickness).ToString("#.0");

					        if (interactButton)
					        {
                                string[] messagy = new string[2];
                                messagy[0] = heldItem.gameObject.name;
                                messagy[1] = gameObject.name;

                                hit.transform.gameObject.SendMessage("UseInteract", messagy);
					        }

				        }
				        else if (heldItem)
				        {
                            textComp.text = "Use " + heldItem.gameObject.name.Substring(0, heldItem.gameObject.name.Length - 5) + " on " + curTarget.name;

					        // Outside that case, a held item is used only when canKnife is set,
					        // and using it restarts the knife cooldown.
					        if (interactButton && canKnife)
					        {
                                string[] messagy = new string[2];
                                messagy[0] = heldItem.gameObject.name;
                                messagy[1] = gameObject.name;

						        actionText.SendMessage("ActionDone", "You Use " + heldItem.gameObject.name.Substring(0, heldItem.gameObject.name.Length - 5) + " on the " + curTarget.name);
						        hit.transform.gameObject.SendMessage("UseInteract", messagy);
						        canKnife = false;
						        knifeCount = 0.0f;
					        }

				        }
				        else if (!heldLeftItem)
				        {
					
					        // With both hands empty in game mode 2 or 4, the label shows baby or
					        // dad health, and a punch sends PunchBaby with the aim direction and
					        // then restarts the punch cooldown.
					        if( GameObject.Find("NetworkManager").GetComponent<PhotonNetworkManager>().curGameMode == 2 || GameObject.Find("NetworkManager").GetComponent<PhotonNetworkManager>().curGameMode == 4){
						        if (hit.transform.gameObject.GetComponent<BabyStats>())
						        {
							        textComp.text = "Punch baby " + "\n" + "Health: " + (100-hit.transform.gameObject.GetComponent<BabyStats>().sickness).ToString("#.0");
						        }
						        else if (hit.transform.gameObject.GetComponent<DadPowerUps>())
						        {
							        textComp.text = "Punch daddy " + "\n" + "Health: " + (100-hit.transform.gameObject.GetComponent<DadPowerUps>().health).ToString("#.0");
						        }
						
						        if (interactButton && canPunch == true)
						        {
							        canPunch = false;
							        punchCount = 0f;
							        hit.transform.gameObject.SendMessage("PunchBaby", forward);
						        }
					        }
				        }
				        else if (heldLeftItem && hit.transform.gameObject.GetComponent<BabyStats>())
				        {
					        // A left-hand item alone, aimed at a BabyStats target, only shows
					        // health; no action is sent.
					        textComp.text = "Health: " + (100-hit.transform.gameObject.GetComponent<BabyStats>().sickness).ToString("#.0");
				        }

			        }
			        else
			        {
				        // Any other tag is shown as tag plus name; for Eat, Drink, Empty and
				        // DadEat the last five characters of the name are dropped.
				        textComp.text = curTarget.tag + " " + curTarget.name;

				        if( curTarget.tag == "Eat" || curTarget.tag == "Drink" || curTarget.tag == "Empty" || curTarget.tag == "DadEat"){
					        textComp.text = curTarget.tag + " " + curTarget.name.Substring(0, curTarget.gameObject.name.Length - 5);
				        }

				        // Grab-type tags are offered only off layer 20. On interact, the current
				        // item in the same hand is dropped first (LeftGrab uses the left hand, the
				        // rest the right), then the target gets Interact with this transform.
				        if(curTarget.tag == "Grab" || curTarget.tag == "Food" || curTarget.tag == "LeftGrab" || curTarget.tag == "Floaty"){
					        if(curTarget.layer != 20){
						        textComp.text = "Grab" + " " + curTarget.name.Substring(0, curTarget.gameObject.name.Length - 5);

						        if (interactButton)
						        {
							        actionText.SendMessage("ActionDone", "You Grab the " + curTarget.name.Substring(0, curTarget.gameObject.name.Length - 5));

							        if (heldItem && curTarget.tag != "LeftGrab")
							        {
								        DropItem();
							        }
							        if (heldLeftItem && curTarget.tag == "LeftGrab")
							        {
								        DropLeftItem();
							        }
							        hit.transform.gameObject.SendMessage("Interact", transform);
						        }
					        }
				        }
			
				        else if (interactButton && curTarget.layer != 20)
				        {
					        // The remaining tags act on interact off layer 20; Eat, Drink and
					        // Empty receive this object's name, all others this GameObject.
					        if ( heldItem)
					        {
						        // A held item whose trimmed name is "Baby Key" opens "Cabinet
						        // (Locked)": the cabinet gets UnlockCabinet, the key gets
						        // SendDestroy, and DropItem empties the slot.
						        if (curTarget.name == "Cabinet (Locked)" && heldItem.name.Substring(0, heldItem.name.Length-5) == "Baby Key")
						        {
							        curTarget.SendMessage("UnlockCabinet");
                                    heldItem.gameObject.SendMessage("SendDestroy");
							        DropItem();
						        }
						        else 
						        {
							        if( curTarget.tag == "Eat" || curTarget.tag == "Drink" || curTarget.tag == "Empty"){
								        actionText.SendMessage("ActionDone", "You " + curTarget.tag + " the " + curTarget.name.Substring(0, curTarget.gameObject.name.Length - 5));
							        }else{
								        actionText.SendMessage("ActionDone", "You " + curTarget.tag + " the " + curTarget.name);
							        }

							        if( curTarget.tag == "Eat" || curTarget.tag == "Drink" || curTarget.tag == "Empty"){
								        hit.transform.gameObject.SendMessage("Interact", gameObject.name);
							        }else{
								        hit.transform.gameObject.SendMessage("Interact", gameObject);
							        }
						        }
					        }
					        else
					        {
						        // With no held item, the same messages go out; the cabinet case
						        // applies only when an item is held.
						        if( curTarget.tag == "Eat" || curTarget.tag == "Drink" || curTarget.tag == "Empty"){
							        actionText.SendMessage("ActionDone", "You " + curTarget.tag + " the " + curTarget.name.Substring(0, curTarget.gameObject.name.Length - 5));
						        }else{
							        actionText.SendMessage("ActionDone", "You " + curTarget.tag + " the " + curTarget.name);
						        }

						        if( curTarget.tag == "Eat" || curTarget.tag == "Drink" || curTarget.tag == "Empty"){
							        hit.transform.gameObject.SendMessage("Interact", gameObject.name);
						        }else{
							        hit.transform.gameObject.SendMessage("Interact", gameObject);
						        }
					        }
				        }
			        }

		        }

		        //Specialty Case
		        else if (curTarget.tag == "Douse Body In")
		        {
			        // On interact, gasoline is switched on for all clients through the
			        // ToggleGasoline RPC unless babyStats already reports it; babyStats has to be
			        // assigned for this branch.
			        textComp.text = curTarget.tag + " " + curTarget.name.Substring(0, curTarget.name.Length - 5);
			        reticle.color = Color.green;
			        reticleAlpha = 0.75f;
			        reticleColor = reticle.color;
			        reticleColor.a = reticleAlpha;
			        reticle.color = reticleColor;

			        if (interactButton)
			        {
				        if (!babyStats.isGasoline)
				        {
					        GetComponent<PhotonView>().RPC("ToggleGasoline", PhotonTargets.All, true);
					        actionText.SendMessage("ActionDone", "You Douse your Tender Body in Gasoline");
				        }
				        else
				        {
					        actionText.SendMessage("ActionDone", "Your Body is already Doused in Gasoline");
				        }
			        }
		        }
		        else if (curTarget.name.StartsWith("Foam"))
		        {
			        // Foam objects can be picked up: on interact they receive PickUp with this
			        // transform.
			        textComp.text = curTarget.name.Substring(0, curTarget.name.Length - 5);
			        reticle.color = Color.green;
			        reticleAlpha = 0.75f;
			        reticleColor = reticle.color;
			        reticleColor.a = reticleAlpha;
			        reticle.color = reticleColor;

			        if (interactButton)
			        {
				        actionText.SendMessage("ActionDone", "You Pick Up the " + curTarget.name.Substring(0, curTarget.gameObject.name.Length - 5));
				        hit.transform.gameObject.SendMessage("PickUp", transform);
			        }
		        }
                //Scream Item
		        else if (curTarget.layer == 20 || curTarget.layer == 26)
		        {
			        // Layer 20 and 26 objects get a yellow reticle and are picked up the same way.
			        textComp.text = curTarget.name.Substring(0, curTarget.name.Length - 5);
			        reticle.color = Color.yellow;
			        reticleAlpha = 0.75f;
			        reticleColor = reticle.color;
			        reticleColor.a = reticleAlpha;
			        reticle.color = reticleColor;


			        if (interactButton)
			        {
				        actionText.SendMessage("ActionDone", "You Pick Up the " + curTarget.name.Substring(0, curTarget.gameObject.name.Length - 5));
				        hit.transform.gameObject.SendMessage("PickUp", transform);
			        }
		        }
	        }

	        // Hand Held
	        else
	        {
		        // This branch covers a filled heldItem2 slot, no hit, or a hit on this object: the
		        // UI is cleared, and interact puts heldItem2 down, so aiming is ignored while
		        // carrying it.
		        curTarget = null;
		        textComp.text = String.Empty;
                reticle.color = Color.white;
		        float reticleAlpha = 0.25f;
		        var reticleColor = reticle.color;

		        reticleColor.a = reticleAlpha;
		        reticle.color = reticleColor;

                if (interactButton && heldItem2)
                {
                    DropItem2();
                }
            }
        }

        // The left-hand drop runs even when the camera is disabled.
        if (dropLeft && heldLeftItem)
        {
            DropLeftItem();
        }
	}




    /// <summary>
    /// Fills the right hand by scene name, only when the hand is empty and not buttered, then sends
    /// Grab to the item; on the owner's client the item moves to layer 2, Unity's Ignore Raycast
    /// layer. When buttered, the name loses its last five characters in the message.
    /// </summary>
    public void SetItem(string inputName)
    {
        if (!heldItem && !butteredUp)
        {

            GameObject newItem = GameObject.Find(inputName);
            heldItem = newItem.transform;

            heldItem.gameObject.SendMessage("Grab");

            if (GetComponent<PhotonView>().isMine)
            {
                newItem.layer = 2;
            }

        }
        else if (butteredUp == true && inputName != null)
		{
			actionText.SendMessage("ActionDone", "The " + inputName.Substring(0, inputName.Length - 5) + " slips through your buttery fingers.");
		}
    }

    /// <summary>
    /// Left-hand counterpart of SetItem, with the same butter and layer rules.
    /// </summary>
    public void SetLeftItem(string inputName)
    {

        if (!heldLeftItem && !butteredUp)
        {
            GameObject newItem = GameObject.Find(inputName);
            heldLeftItem = newItem.transform;

			heldLeftItem.gameObject.SendMessage ("Grab");

            if (GetComponent<PhotonView>().isMine)
            {
                newItem.layer = 2;
            }

        }
		else if (butteredUp == true && inputName != null)
		{
			actionText.SendMessage("ActionDone", "The " + inputName.Substring(0, inputName.Length - 5) + " slips through your buttery fingers.");
		}
    }

    /// <summary>
    /// Fills the third slot with no butter check and hands the item's Rigidbody to the
    /// FirstPersonController as heldRb; the drop and steal methods clear both together.
    /// </summary>
    public void SetItem2(string inputName)
    {
        if (!heldItem2)
        {
            GameObject newItem = GameObject.Find(inputName);
            heldItem2 = newItem.transform;
			fpsController.heldRb = heldItem2.gameObject.GetComponent<Rigidbody>(); 
        }
    }

    /// <summary>
    /// While connected, the drop is broadcast so that every client's RPCDropItem clears heldItem;
    /// offline the item gets Drop with no argument and the slot is emptied here.
    /// </summary>
    public void DropItem(){
		if (PhotonNetwork.connected)
		{
            GetComponent<PhotonView>().RPC("RPCDropItem", PhotonTargets.All);
		}
		else
		{
			if (heldItem)
	        {
                heldItem.SendMessage("Drop");
            }

	        heldItem = null;
		}
	}

	[PunRPC]
    public void RPCDropItem()
    {
        // Only the owning client that still holds something posts the message and sends Drop with
        // a position: the last hit point, or Vector3.zero when the last ray hit nothing. Every
        // client empties the slot.
        if (GetComponent<PhotonView>().isMine && heldItem)
        {
            if (heldItem.name.Substring(0, heldItem.name.Length - 5) == "Baby Key")
            {
                actionText.SendMessage("ActionDone", "You Use the " + heldItem.name.Substring(0, heldItem.gameObject.name.Length - 5));
            }
            else
            {
                actionText.SendMessage("ActionDone", "You Drop the " + heldItem.name.Substring(0, heldItem.gameObject.name.Length - 5));
            }


            if (hit.collider != null)
            {
                heldItem.SendMessage("Drop", hit.point);
            }
            else
            {
                heldItem.SendMessage("Drop", Vector3.zero);
            }

        }
        heldItem = null;



    }

    /// <summary>
    /// Left-hand counterpart of DropItem.
    /// </summary>
    public void DropLeftItem() {
        if (PhotonNetwork.connected) {
            GetComponent<PhotonView>().RPC("RPCDropLeftItem", PhotonTargets.All);
        }
        else {
            if (heldLeftItem) {
                heldLeftItem.SendMessage("Drop");
            }

            heldLeftItem = null;
        }
    }
    
	[PunRPC]
    public void RPCDropLeftItem()
    {
        if (GetComponent<PhotonView>().isMine && heldLeftItem)
        {
            actionText.SendMessage("ActionDone", "You Drop the " + heldLeftItem.name.Substring(0, heldLeftItem.gameObject.name.Length - 5));

            if (hit.collider != null)
            {
                // The item lands two units back from the hit point along the player's facing: a
                // hit at (0,0,10) while facing +z gives (0,0,8).
                heldLeftItem.SendMessage("Drop", hit.point + transform.forward*-2);
            }
            else
            {
                heldLeftItem.SendMessage("Drop", Vector3.zero);
            }
        }
        heldLeftItem = null;
    }

    /// <summary>
    /// Third-slot counterpart of DropItem, sending PutDown and also clearing heldRb.
    /// </summary>
    public void DropItem2()
    {
        if (PhotonNetwork.connected) {
            GetComponent<PhotonView>().RPC("RPCDropItem2", PhotonTargets.All);
        }
        else {
            if (heldItem2) {
                heldItem2.SendMessage("PutDown");
            }

            heldItem2 = null;
            fpsController.heldRb = null;
        }
    }

	[PunRPC]
    public void RPCDropItem2()
    {
        // Unlike the other drop RPCs, every client sends PutDown here and only the owner posts the
        // message; each receiving client expects heldItem2 to be set.
        if ( GetComponent<PhotonView>().isMine )
        {
            actionText.SendMessage("ActionDone", "You Drop the " + heldItem2.name.Substring(0, heldItem2.gameObject.name.Length - 5));
        }
        heldItem2.SendMessage("PutDown");
        heldItem2 = null;
		fpsController.heldRb = null;

    }
	
	[PunRPC]
	public void StealItem2()
	{
		// Empties the third slot without sending PutDown; the owner gets a message, and every
		// other client adds 1 to achievement 8.
		if ( GetComponent<PhotonView>().isMine )
        {
			actionText.SendMessage("ActionDone", "Your Daddy takes the " + heldItem2.name.Substring(0, heldItem2.gameObject.name.Length - 5));
		}
		else
		{
			achievementManager.AddToAchievement(8, 1);
		}
		heldItem2 = null;
		fpsController.heldRb = null;
		

	}
}
