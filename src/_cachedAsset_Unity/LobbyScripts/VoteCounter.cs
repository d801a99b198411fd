/*
 * Counts rematch votes. A button press sends AddVote to all clients, at most once per client, and
 * each client increments and shows its own count. The master starts Rematch on everyone once
 * enough votes arrive, and offline the first vote sends OfflineRematch.
 */
using System;
using System.Runtime.CompilerServices;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class VoteCounter : MonoBehaviour
{
  public GameObject netManager;
  
  public int voteCount;
  
  public Text txt;
  
  public PhotonView netView;
  
  public bool voted;
  
  public Button rematchBtn;
  
  public Image rematchImg;
  
  public virtual void Start ()
  {
    txt = GetComponent<Text>();
    netManager = GameObject.Find("NetworkManager");
    netView = GetComponent<PhotonView>();
  }
  
  [PunRPC]
  public virtual void AddVote ()
  {
    voteCount++;
    txt.text = voteCount.ToString();
    if (voteCount == 1 && PhotonNetwork.offlineMode) netManager.SendMessage("OfflineRematch");
    // Integer division sets the threshold: with 5 players, 5/2 = 2, so two votes suffice. At least
    // two players and two votes are always needed.
    if (voteCount >= PhotonNetwork.playerList.Length / 2 && PhotonNetwork.playerList.Length >= 2 && voteCount >= 2 && PhotonNetwork.isMasterClient) netManager.GetComponent<PhotonView>().RPC("Rematch", PhotonTargets.All, new object[0]);
  }
  
  public virtual void btnPress ()
  {
    // voted and the disabled button stop this client from voting twice.
    if (!voted) {
      netView.RPC("AddVote", PhotonTargets.All, new object[0]);
      rematchBtn.interactable = false;
      rematchImg.color = Color.green;
      voted = true;
    }
  }
  
  public virtual void Main ()
  {
  }
}
