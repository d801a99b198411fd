/*
 * Handles vent interaction through an RPC to all clients, each of which finds the interacting
 * object by name. A baby, whose name starts with "Bab", moves to exitPos only when neither this
 * vent nor correspondingVent is broken, and the challenge is finished if a BabyChallengeManager
 * exists. Holding an item whose name starts with "Hammer" breaks the vent: its mesh is hidden and
 * brokenVent is shown. Outcomes are reported through ActionText.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

[Serializable]
public class AirVent : MonoBehaviour
{
  public Transform exitPos;
  
  public PhotonView netView;
  
  public bool broken;
  
  public AirVent correspondingVent;
  
  public GameObject brokenVent;
  
  public int challengeId;
  
  public virtual void Start ()
  {
    netView = GetComponent<PhotonView>();
  }
  
  public virtual void Interact (GameObject inputObj)
  {
    // Only the name is sent, so every client must be able to find the object by that name.
    netView.RPC("RPCInteract", PhotonTargets.All, new object[]{inputObj.name});
  }
  
  [PunRPC]
  public virtual void RPCInteract (string inputName)
  {
    GameObject obj = GameObject.Find(inputName);
    if (exitPos != null) {
      // Substring(0, 3) needs a name of at least three characters, and when exitPos is set
      // correspondingVent must be set too.
      if (inputName.Substring(0, 3) == "Bab" && !broken && !correspondingVent.broken) {
        obj.transform.position = exitPos.position;
        if (GameObject.Find("BabyChallengeManager")) GameObject.Find("BabyChallengeManager").GetComponent<BabyChallengeManager>().FinishChallenge(challengeId);
      }
      if (inputName.Substring(0, 3) == "Bab" && broken) GameObject.Find("ActionText").SendMessage("ActionDone", "The vent is broken");
      if (inputName.Substring(0, 3) == "Bab" && correspondingVent.broken) GameObject.Find("ActionText").SendMessage("ActionDone", "The exit vent is broken");
    }
    // When the held item is not a hammer, or nothing is held, ActionDone gets an empty string. The
    // last else belongs to this outer if, so without DadItemTargeting, or with the vent already
    // broken, the empty message is sent only when exitPos is null.
    if (obj.GetComponent<DadItemTargeting>() && !broken) if (obj.GetComponent<DadItemTargeting>().heldItem) {
      GameObject heldObj = obj.GetComponent<DadItemTargeting>().heldItem.gameObject;
      // The clamp caps the length at the name's length, so a name shorter than six characters is
      // compared whole instead of throwing.
      if (heldObj.name.Substring(0, Mathf.Clamp(heldObj.name.Length, 0, 6)) == "Hammer") {
        broken = true;
        gameObject.name = "Broken Air Vent";
        GetComponent<MeshRenderer>().enabled = false;
        brokenVent.SetActive(true);
        GameObject.Find("ActionText").SendMessage("ActionDone", "You Break The Air Vent");
      }
      else GameObject.Find("ActionText").SendMessage("ActionDone", String.Empty);
    }
    else GameObject.Find("ActionText").SendMessage("ActionDone", String.Empty); else if (exitPos == null) GameObject.Find("ActionText").SendMessage("ActionDone", String.Empty);
  }
  
  public virtual void Main ()
  {
  }
}
