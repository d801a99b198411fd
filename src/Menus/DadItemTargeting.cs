/*
 * Casts a ray each frame from a first-person camera, colours the reticle and sets the sight text
 * from what it hits, and turns the interact input into messages to the target or into picking up
 * and dropping items. Update picks a branch by the hit object's layer and then by its tag, and
 * builds the shown text from object names with a fixed number of trailing characters cut off.
 * Three held slots (heldItem, heldLeftItem, heldItem2) are filled by the SetItem methods and
 * cleared by drop RPCs that run on every client. A drop only happens while Photon is connected,
 * and the last raycast hit decides where the item lands.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class DadItemTargeting : MonoBehaviour
{
	public Image reticle;
	public Text textComp;
	/// <summary>
	/// Length of the targeting ray, in world units; targets beyond it are never seen.
	/// </summary>
	public float rayDis = 1;
	public Transform cam;
	public Camera camComp;
	/// <summary>
	/// Right-hand slot; SetItem fills it only while it is empty and the player is not buttered up.
	/// </summary>
	public Transform heldItem;
	public Transform heldLeftItem;
	public bool isDad;
	/// <summary>
	/// Separate slot whose Rigidbody is handed to fpsController.heldRb; while it is set, Update
	/// ignores every hit and only lets the interact input drop it.
	/// </summary>
	public Transform heldItem2;
	public GameObject babyStatObj;
	public GameObject babyStatObjPrefab;
	public GameObject babyStatObjPrefab2;
	public UnityStandardAssets.Characters.FirstPerson.FirstPersonController fpsController;
	private GameObject actionText;
	public int playerNum = 1;
	public GameObject curTarget;
	private object useLayer;
	private PhotonView netView;
	/// <summary>
	/// Last raycast result, kept as a field because RPCDropItem and RPCDropLeftItem read its point
	/// to place a dropped item.
	/// </summary>
	public RaycastHit hit;
	/// <summary>
	/// These input flags are read every frame by Update but never cleared in this class.
	/// </summary>
	public bool interactButton;
	public bool dropLeft;
	public bool useLeft;
	public bool sawBaby;
	public GameObject heldBaby;
	public bool canPickUpBaby = true;
	public bool butteredUp;
	/// <summary>
	/// Grows only while butteredUp is set; Update resets both once it reaches butterLength.
	/// </summary>
	public float butterTimer;
	public float butterLength = 30;

	public virtual void Start()
	{
		netView = GetComponent<PhotonView>();
		useLayer = LayerMask.NameToLayer("Useable");
		if (reticle == null)
		{
			// The UI lookups run only when nothing was assigned in the inspector, so a scene
			// without these named objects throws here.
			reticle = GameObject.Find("Reticle").GetComponent<Image>();
		}
		if (textComp == null)
		{
			textComp = GameObject.Find("SightText").GetComponent<Text>();
		}
		// Picks which baby status panel to create: online it is always babyStatPrefab under
		// InGameElements. Offline with no BabyChallengeManager, prefab2 is used if any BabyStats
		// exists, otherwise the first prefab. Offline with a BabyChallengeManager, nothing is
		// created, so babyStatObj must already be assigned, because Update calls SetActive on it.
		if (PhotonNetwork.offlineMode == false)
		{
			babyStatObj = Instantiate(babyStatObjPrefab);
			babyStatObj.transform.SetParent(GameObject.Find("InGameElements").transform,false);
		}
		else if (!GameObject.Find("BabyChallengeManager"))
		{
            BabyStats[] babyStats = FindObjectsOfType(typeof(BabyStats)) as BabyStats[];
            if (babyStats.Length > 0)
            {
                babyStatObj = Instantiate(babyStatObjPrefab2);
                // Only the first BabyStats returned decides the parent; if it is disabled, the
                // panel stays unparented.
                if (babyStats[0].enabled)
					babyStatObj.transform.SetParent(GameObject.Find("Player1IngameUI").transform,false);
            }
            else
            {
                babyStatObj = Instantiate(babyStatObjPrefab);
                babyStatObj.transform.SetParent(GameObject.Find("InGameElements").transform,false);
            }
		}
		actionText = GameObject.Find("ActionText");
	}

	/// <summary>
	/// Rebinds the reticle and sight text to suffixed objects, e.g. player "2" looks up "Reticle2"
	/// and "SightText2".
	/// </summary>
	public virtual void UseSplitUI(string player)
	{
		reticle = GameObject.Find("Reticle" + player).GetComponent<Image>();
		textComp = GameObject.Find("SightText" + player).GetComponent<Text>();
	}

	public virtual void Update()
	{
		if (butteredUp)
		{
			butterTimer += Time.deltaTime;
		}
		// With the default butterLength of 30 and deltaTime in seconds, the buttered state ends
		// about 30 seconds after it was set.
		if (butterTimer >= butterLength)
		{
			butteredUp = false;
			butterTimer = 0;
		}
		// All targeting is skipped while this player's camera is disabled, so the held items and
		// text keep their last state.
		if (camComp.enabled)
		{
			if (useLeft && heldLeftItem)
			{
				heldLeftItem.SendMessage("ButtonDown");
			}
			Vector3 direction = cam.TransformDirection(Vector3.forward);
			// The return value is ignored; on a miss hit.collider is null, which sends Update to
			// the reset branch below.
			Physics.Raycast(cam.position, direction, out hit, rayDis, 353635585);
			// Every hit first resets the target, text and reticle to a faint white, so the
			// branches below only need to set what they change.
			if (hit.collider != null && !heldItem2 && hit.collider.gameObject != gameObject)
			{
				curTarget = null;
				textComp.text = string.Empty;
				reticle.color = Color.white;
				Color color = reticle.color;
				color.a = 0.25f;
				reticle.color = color;
				if (hit.transform.tag == "Pet")
				{
					// Cuts the last 7 characters, e.g. "Dog(Clone)" shows "Pet Dog"; a name
					// shorter than 7 characters makes Substring throw.
					textComp.text = "Pet " + hit.transform.name.Substring(0, hit.transform.name.Length - 7);
					if (interactButton)
					{
						Debug.Log("you petted the doge");
						hit.transform.gameObject.SendMessage("Interact", gameObject.name);
					}
				}
				// A hit on layer 0 with interact pressed drops the right-hand item at the hit
				// point.
				if (hit.transform.gameObject.layer == 0 && interactButton && heldItem)
				{
					DropItem();
				}
				if (hit.transform.gameObject.layer == 8)
				{
					curTarget = hit.transform.gameObject;
					// Clamp keeps Substring valid for names under 3 characters. "Baby" (length 4)
					// counts as a baby, while "Baby Bottle" (length 11) fails the length test and
					// is handled as an ordinary target.
					if ((curTarget.name.Substring(0, Mathf.Clamp(curTarget.name.Length, 0, 3))) == "Bab" && curTarget.name.Length <= 9)
					{
						textComp.text = "Baby";
						// The RPC sets sawBaby on every client, not only on this player's.
						netView.RPC("SawBaby", PhotonTargets.All);
						babyStatObj.SetActive(true);
						babyStatObj.GetComponent<BabyStatusText>().baby = curTarget;
						babyStatObj.GetComponent<BabyStatusText>().babyStats = curTarget.GetComponent<BabyStats>();
						if (!heldItem)
						{
							if (interactButton && canPickUpBaby == true)
							{
								// Picking up a baby is blocked in game mode 4 and needs
								// canPickUpBaby.
								if (GameObject.Find("NetworkManager").GetComponent<PhotonNetworkManager>().curGameMode != 4)
								{
									string[] args = new string[2];
									args[0] = "Dad hands";
									args[1] = gameObject.name;
									hit.transform.gameObject.SendMessage("UseInteract", args);
								}
							}
						}
						else if ((heldItem.gameObject.name.Substring(0, (heldItem.gameObject.name.Length - 5))) != "Pill" && (heldItem.gameObject.name.Substring(0, (heldItem.gameObject.name.Length - 5))) != "Butter" && (heldItem.gameObject.name.Substring(0, (heldItem.gameObject.name.Length - 5))) != "Head Camera" && heldItem.tag != "Food" && heldItem.tag != "Floaty" )
						{
							if (interactButton && canPickUpBaby == true)
							{
								if (GameObject.Find("NetworkManager").GetComponent<PhotonNetworkManager>().curGameMode != 4)
								{
									Debug.Log("here");
									string[] args = new string[2];
									DropItem();
									args[0] = "Dad hands";
									args[1] = gameObject.name;
									hit.transform.gameObject.SendMessage("UseInteract", args);
								}
							}
						}
						
					}
					else
					{
						babyStatObj.SetActive(false);
					}
					// Untagged layer-8 objects keep the faint white reticle; any other tag turns
					// it green and picks the text and action from the tag.
					if (curTarget.tag != "Untagged")
					{
						reticle.color = Color.green;
						Color color3 = reticle.color;
						color3.a = 0.75f;
						reticle.color = color3;
						textComp.text = curTarget.name;
						if (babyStatObj.activeSelf)
						{
							// While the baby panel is shown, the name loses its last 5 characters,
							// so "Baby1(Clone)" would read "Baby1(C".
							textComp.text = curTarget.name.Substring(0, curTarget.name.Length - 5);
						}
						if (!(curTarget.tag == "Use"))
						{
							// Any tag other than Eat and Drink is used as the verb in the text,
							// e.g. tag "Open" on "Door" shows "Open Door".
							if (curTarget.tag != "Use" && curTarget.tag != "Eat" && curTarget.tag != "Drink")
							{
								if (heldItem != null)
								{
									if ((heldItem.name.Substring(0, heldItem.gameObject.name.Length - 5)) == "Cabinet Locks" && ((curTarget.name == "Cabinet" || curTarget.name == "Cabinet (Locked)")))
									{
										textComp.text = "Use Cabinet Locks on " + curTarget.name;
									}
									else
									{
										textComp.text = curTarget.tag + " " + curTarget.name;
									}
								}
								else
								{
									textComp.text = curTarget.tag + " " + curTarget.name;
								}
								if (curTarget.tag == "Grab")
								{
									if (interactButton == true)
									{
										actionText.SendMessage("ActionDone", "You " + curTarget.tag + " the " + curTarget.name);
										hit.transform.gameObject.SendMessage("Interact", this.transform);
									}
								}
								else
								{
									if (interactButton == true)
									{
										if (heldItem != null)
										{
											if (curTarget.name == "Cabinet" || curTarget.name == "Cabinet (Locked)")
											{
												if ((heldItem.name.Substring(0, heldItem.gameObject.name.Length - 5)) == "Cabinet Locks")
												{
													actionText.SendMessage("ActionDone", "You Lock the " + curTarget.name);
													// DadInteract is sent first when the cabinet is
													// locked, or when state is true and it is unlocked;
													// LockCabinet is then always sent.
													if (curTarget.GetComponent<Cabinet2>().state && (curTarget.GetComponent<Cabinet2>().locked == false) || curTarget.GetComponent<Cabinet2>().locked == true)
													{
														curTarget.SendMessage("DadInteract");
													}
													curTarget.SendMessage("LockCabinet");
												}
												else
												{
													actionText.SendMessage("ActionDone", "You " + curTarget.tag + " the " + curTarget.name);
													curTarget.SendMessage("DadInteract");
												}
											}
											else
											{
												actionText.SendMessage("ActionDone", "You " + curTarget.tag + " the " + curTarget.name);
												hit.transform.gameObject.SendMessage("Interact", this.gameObject);
											}
										}
										else
										{
											actionText.SendMessage("ActionDone", "You " + curTarget.tag + " the " + curTarget.name);
											hit.transform.gameObject.SendMessage("Interact", this.gameObject);
										}
									}
								}
							}
							else
							{
								textComp.text = curTarget.name;
							}
						}
						else
						{
							// A "Use" target does nothing with empty hands. With an item,
							// UseInteract gets the item name and this player's name, the same
							// two-element form the baby pick-up sends with "Dad hands".
							if (heldItem)
							{
								textComp.text = "Use " + heldItem.gameObject.name.Substring(0, (heldItem.gameObject.name.Length - 5)) + " on " + curTarget.name;
								if ((curTarget.name.Substring(0, Mathf.Clamp(curTarget.name.Length, 0, 4))) == "Baby")
								{
									textComp.text = "Use " + heldItem.gameObject.name.Substring(0, (heldItem.gameObject.name.Length - 5)) + " on " + "Baby";
								}
								if (interactButton)
								{
									string[] args = new string[2];
									args[0] = heldItem.gameObject.name;
									args[1] = gameObject.name;
									hit.transform.gameObject.SendMessage("UseInteract", args);
								}
							}
						}
					}
				}
				else if ((hit.transform.gameObject.layer == 11 || hit.transform.gameObject.layer == 26 || hit.transform.gameObject.layer == 28) && isDad)
				{
					babyStatObj.SetActive(false);
					curTarget = hit.transform.gameObject;
					reticle.color = Color.yellow;
					Color color5 = reticle.color;
					color5.a = 0.75f;
					reticle.color = color5;
					if (!(curTarget.tag == "Use"))
					{
						// Food and LeftGrab show the verb "Grab", while Grab and Floaty show their
						// own tag. An occupied matching hand is dropped before the target is sent
						// Interact with this transform.
						if (curTarget.tag != "Untagged" && curTarget.tag != "Eat" && curTarget.tag != "Drink" && curTarget.tag != "Douse Body In")
						{
							textComp.text = curTarget.tag + " " + curTarget.name.Substring(0, curTarget.gameObject.name.Length - 5);
							if (curTarget.tag == "DadEat")
							{
								textComp.text = "Eat" + " " + curTarget.name.Substring(0, curTarget.gameObject.name.Length - 5);
							}
							if (curTarget.tag == "Grab" || curTarget.tag == "Food" || curTarget.tag == "LeftGrab" || curTarget.tag == "Floaty")
							{
								string verb = null;
								if (curTarget.tag == "Food" || curTarget.tag == "LeftGrab")
								{
									verb = "Grab";
								}
								else
								{
									verb = curTarget.tag;
								}
								textComp.text = verb + " " + curTarget.name.Substring(0, curTarget.gameObject.name.Length - 5);
								if (interactButton)
								{
									actionText.SendMessage("ActionDone", "You " + verb + " the " + curTarget.name.Substring(0, curTarget.gameObject.name.Length - 5));
									if (heldItem && curTarget.tag != "LeftGrab")
									{
										DropItem();
										actionText.SendMessage("ActionDone", "You " + verb + " the " + curTarget.name.Substring(0, curTarget.gameObject.name.Length - 5));
									}
									else if (heldLeftItem && curTarget.tag == "LeftGrab")
									{
										DropLeftItem();
										actionText.SendMessage("ActionDone", "You " + verb + " the " + curTarget.name.Substring(0, curTarget.gameObject.name.Length - 5));
									}
									hit.transform.gameObject.SendMessage("Interact", this.transform);
								}
							}
							else
							{
								if (curTarget.tag != "Grab" && curTarget.tag != "Food" && curTarget.tag != "LeftGrab" && interactButton)
								{
									if (curTarget.tag != "DadEat")
									{
										actionText.SendMessage("ActionDone", "You " + curTarget.tag + " the " + curTarget.name.Substring(0, curTarget.gameObject.name.Length - 5));
										hit.transform.gameObject.SendMessage("Interact", this.gameObject);
									}
								}
							}
						}
						else
						{
							textComp.text = curTarget.name.Substring(0, curTarget.gameObject.name.Length - 5);
						}
						// This check runs after the tag block, so a Floaty target or any other tag
						// except Grab, Food and LeftGrab is also sent PickUp. That includes Eat,
						// Drink and the tags already sent Interact above. DadEat instead gets
						// Interact with the player's name.
						if (interactButton == true && curTarget.tag != "Grab" && curTarget.tag != "Food" && curTarget.tag != "LeftGrab")
						{
							if (curTarget.tag != "DadEat" )
							{
								actionText.SendMessage("ActionDone", "You Pick Up the " + curTarget.name.Substring(0, curTarget.gameObject.name.Length - 5));
								hit.transform.gameObject.SendMessage("PickUp", this.transform);
							}
							else
							{
								actionText.SendMessage("ActionDone", "You " + "Eat" + " the " + curTarget.name.Substring(0, curTarget.gameObject.name.Length - 5));
								hit.transform.gameObject.SendMessage("Interact", this.gameObject.name);
							}
						}
					}
					else
					{
						if (heldItem)
						{
							textComp.text = "Use " + heldItem.gameObject.name + " on " + curTarget.name.Substring(0, curTarget.gameObject.name.Length - 5);
							if (interactButton)
							{
								string[] args = new string[2];
								args[0] = heldItem.gameObject.name;
								args[1] = gameObject.name;
								hit.transform.gameObject.SendMessage("UseInteract", args);
							}
						}
					}
				}
				else if (hit.transform.gameObject.layer == 18 || hit.transform.gameObject.layer == 20 || hit.transform.gameObject.layer == 24)
				{
					babyStatObj.SetActive(false);
					curTarget = hit.transform.gameObject;
					reticle.color = Color.yellow;
					Color color7 = reticle.color;
					color7.a = 0.75f;
					reticle.color = color7;
					textComp.text = curTarget.name.Substring(0, curTarget.gameObject.name.Length - 5);
					if (curTarget.tag == "Grab")
					{
						textComp.text = curTarget.name.Substring(0, curTarget.gameObject.name.Length - 5);
					}
					if (interactButton)
					{
						actionText.SendMessage("ActionDone", "You Pick Up the " + curTarget.name.Substring(0, curTarget.gameObject.name.Length - 5));
						hit.transform.gameObject.SendMessage("PickUp", this.transform);
					}
				}
				else
				{
					babyStatObj.SetActive(false);
				}
			}
			else
			{
				curTarget = null;
				babyStatObj.SetActive(false);
				textComp.text = string.Empty;
				reticle.color = Color.white;
				Color color9 = reticle.color;
				color9.a = 0.25f;
				reticle.color = color9;
				// The interact input drops heldItem2 only when the ray hits nothing or while
				// heldItem2 is held, which always lands in this branch.
				if (interactButton && heldItem2)
				{
					DropItem2();
				}
			}
			// Dropping the left item is checked after targeting, so a left grab and a left drop in
			// the same frame run in that order.
			if (dropLeft && heldLeftItem)
			{
				DropLeftItem();
			}
		}
	}

	public virtual void SetItem(string inputName)
	{
		// While buttered up the pick-up is refused and only a message is shown. The message trims
		// 5 characters from inputName, so names shorter than 5 throw.
		if (heldItem == null && !butteredUp)
		{
			GameObject item = GameObject.Find(inputName);
			heldItem = item.transform;
			heldItem.gameObject.SendMessage("Grab");
			// Layer 2 matches none of the layers Update acts on, so the held item is never handled
			// as a target.
			item.layer = 2;
		}
		else if (butteredUp && inputName != null)
		{
			actionText.SendMessage("ActionDone", "The " + inputName.Substring(0, inputName.Length - 5) + " slips through your buttery fingers.");
		}
	}

	public virtual void SetLeftItem(string inputName)
	{
		if (heldLeftItem == null && !butteredUp)
		{
			if (heldItem)
			{
				// With a right-hand item, that item must carry a Fork component; the left item is
				// taken only when isGasCan is false on it.
				if (!heldItem.gameObject.GetComponent<Fork>().isGasCan)
				{
					GameObject item = GameObject.Find(inputName);
					heldLeftItem = item.transform;
					heldLeftItem.gameObject.SendMessage("Grab");
					item.layer = 2;
				}
			}
			else
			{
				GameObject item = GameObject.Find(inputName);
				heldLeftItem = item.transform;
				heldLeftItem.gameObject.SendMessage("Grab");
				item.layer = 2;
			}
		}
		else if (butteredUp && inputName != null)
		{
			actionText.SendMessage("ActionDone", "The " + inputName.Substring(0, inputName.Length - 5) + " slips through your buttery fingers.");
		}
	}

	public virtual void SetItem2(string inputName)
	{
		if (heldItem2 == null)
		{
			GameObject item = GameObject.Find(inputName);
			heldItem2 = item.transform;
			// The Rigidbody is passed to the controller; RPCDropItem2 clears it again.
			fpsController.heldRb = heldItem2.gameObject.GetComponent<Rigidbody>();
		}
	}

	public virtual void DropItem()
	{
		// Offline, DropItem only logs, so heldItem stays set and every caller that drops before
		// grabbing keeps the old item.
		if (PhotonNetwork.connected)
		{
			netView = GetComponent<PhotonView>();
			netView.RPC("RPCDropItem", PhotonTargets.All);
		}
		else Debug.Log("not connected");
	}

	[PunRPC]
	public virtual void RPCDropItem()
	{
		// Only the owning client shows the text and sends Drop, at the last hit point or at the
		// player's position. Every client clears heldItem and heldBaby.
		if (GetComponent<PhotonView>().isMine && heldItem != null)
		{
			actionText.SendMessage("ActionDone", "You Drop the " + heldItem.name.Substring(0, heldItem.gameObject.name.Length - 5));
			if (hit.collider != null)
			{
				heldItem.SendMessage("Drop", hit.point);
			}
			else
			{
				heldItem.SendMessage("Drop", this.transform.position);
			}
		}
		heldItem = null;
		heldBaby = null;
	}

	public virtual void DropLeftItem()
	{
		if (PhotonNetwork.connected && heldLeftItem)
		{
			netView.RPC("RPCDropLeftItem", PhotonTargets.All);
		}
	}

	[PunRPC]
	public virtual void SawBaby()
	{
		sawBaby = true;
	}

	[PunRPC]
	public virtual void RPCDropLeftItem()
	{
		// Unlike RPCDropItem, this does not check for a null heldLeftItem; DropLeftItem only sends
		// it while the slot is filled.
		if (GetComponent<PhotonView>().isMine)
		{
			actionText.SendMessage("ActionDone", "You Drop the " + heldLeftItem.name.Substring(0, heldLeftItem.gameObject.name.Length - 5));
			if (hit.collider != null)
			{
				heldLeftItem.SendMessage("Drop", hit.point);
			}
			else
			{
				heldLeftItem.SendMessage("Drop", this.transform.position);
			}
		}
		heldLeftItem = null;
	}

	public virtual void DropItem2()
	{
		if (PhotonNetwork.connected && heldItem2)
		{
			netView.RPC("RPCDropItem2", PhotonTargets.All);
		}
	}

	[PunRPC]
	public virtual void RPCDropItem2()
	{
		if (GetComponent<PhotonView>().isMine)
		{
			actionText.SendMessage("ActionDone", "You Drop the " + heldItem2.name.Substring(0, heldItem2.gameObject.name.Length - 5));
		}
		// PutDown is sent on every client, while only the owner shows the drop text.
		heldItem2.SendMessage("PutDown");
		heldItem2 = null;
		fpsController.heldRb = null;
	}
}
