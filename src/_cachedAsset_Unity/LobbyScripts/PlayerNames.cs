/*
 * Keeps two lobby rosters, daddy and baby, each as a name list plus a PhotonPlayer list at
 * matching indices, and copies the names into Text slots. AddDaddy and AddBaby append a player,
 * tell that player its role through the network manager's SetIsDad RPC, and send all four lists to
 * every client through SendPlayerLists. MoveDaddy and MoveBaby move a player to the other side;
 * when run on the master they are also relayed to the other clients. On a disconnect only the
 * master prunes the lists, then it resends them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

[Serializable]
public class PlayerNames : MonoBehaviour
{
  /// <summary>
  /// RefreshNameList fills slot i from name i, so a side cannot hold more names than this array has
  /// elements; ClearNameList also expects at least eight slots here and in babyNames.
  /// </summary>
  public Text[] daddyNames;
  
  public Text[] babyNames;
  
  public int daddyCount;
  
  public int babyCount;
  
  public List<string> daddyPlayerNames;
  
  public List<string> babyPlayerNames;
  
  public List<PhotonPlayer> daddyPlayerIds;
  
  public List<PhotonPlayer> babyPlayerIds;
  
  public Button backButton;
  
  private PhotonView netView;
  
  private PhotonNetworkManager netManager;
  
  /// <summary>
  /// The lists are created here so Add calls work before any SendPlayerLists replaces them.
  /// </summary>
  public PlayerNames ()
  {
    daddyPlayerNames = new List<string>();
    babyPlayerNames = new List<string>();
    daddyPlayerIds = new List<PhotonPlayer>();
    babyPlayerIds = new List<PhotonPlayer>();
  }
  
  public virtual void Start ()
  {
    netView = GetComponent<PhotonView>();
    netManager = GameObject.Find("NetworkManager").GetComponent<PhotonNetworkManager>();
  }
  
  [PunRPC]
  public virtual void MoveDaddy (int oldSpot)
  {
    if (PhotonNetwork.isMasterClient) netView.RPC("MoveDaddy", PhotonTargets.Others, new object[]{oldSpot});
    babyPlayerNames.Add(daddyPlayerNames[oldSpot]);
    babyPlayerIds.Add(daddyPlayerIds[oldSpot]);
    netManager.GetComponent<PhotonView>().RPC("SetIsDad", daddyPlayerIds[oldSpot], new object[]{false});
    daddyPlayerNames.RemoveAt(oldSpot);
    daddyPlayerIds.RemoveAt(oldSpot);
    RefreshNameList();
  }
  
  [PunRPC]
  public virtual void MoveBaby (int oldSpot)
  {
    if (PhotonNetwork.isMasterClient) netView.RPC("MoveBaby", PhotonTargets.Others, new object[]{oldSpot});
    daddyPlayerNames.Add(babyPlayerNames[oldSpot]);
    daddyPlayerIds.Add(babyPlayerIds[oldSpot]);
    netManager.GetComponent<PhotonView>().RPC("SetIsDad", babyPlayerIds[oldSpot], new object[]{true});
    babyPlayerNames.RemoveAt(oldSpot);
    babyPlayerIds.RemoveAt(oldSpot);
    RefreshNameList();
  }
  
  /// <summary>
  /// Appends to the end of the baby lists, then broadcasts the whole roster to all clients, this
  /// one included, so this client's refresh runs again when the RPC arrives.
  /// </summary>
  public virtual void AddBaby (string playerName, PhotonPlayer player)
  {
    babyPlayerNames.Add(playerName);
    babyPlayerIds.Add(player);
    RefreshNameList();
    netManager.GetComponent<PhotonView>().RPC("SetIsDad", player, new object[]{false});
    netView.RPC("SendPlayerLists", PhotonTargets.All, new object[]{daddyPlayerNames.ToArray(), daddyPlayerIds.ToArray(), babyPlayerNames.ToArray(), babyPlayerIds.ToArray()});
  }
  
  public virtual void AddDaddy (string playerName, PhotonPlayer player)
  {
    daddyPlayerNames.Add(playerName);
    daddyPlayerIds.Add(player);
    RefreshNameList();
    netManager.GetComponent<PhotonView>().RPC("SetIsDad", player, new object[]{true});
    netView.RPC("SendPlayerLists", PhotonTargets.All, new object[]{daddyPlayerNames.ToArray(), daddyPlayerIds.ToArray(), babyPlayerNames.ToArray(), babyPlayerIds.ToArray()});
  }
  
  /// <summary>
  /// Blanks a fixed eight slots per side.
  /// </summary>
  public virtual void ClearNameList ()
  {
    for (int i = 0; i < 8; i++) {
      daddyNames[i].text = String.Empty;
      babyNames[i].text = String.Empty;
    }
  }
  
  public virtual void ClearPlayerNames ()
  {
    daddyPlayerNames.Clear();
    daddyPlayerIds.Clear();
    babyPlayerNames.Clear();
    babyPlayerIds.Clear();
  }
  
  [PunRPC]
  public virtual void SendPlayerLists (string[] newDaddyNames, PhotonPlayer[] newDaddyIds, string[] newBabyNames, PhotonPlayer[] newBabyIds)
  {
    daddyPlayerNames = newDaddyNames.ToList();
    daddyPlayerIds = newDaddyIds.ToList();
    babyPlayerNames = newBabyNames.ToList();
    babyPlayerIds = newBabyIds.ToList();
    RefreshNameList();
  }
  
  [PunRPC]
  public virtual void RefreshNameList ()
  {
    // Clearing first blanks slots left over when a side shrinks, e.g. going from three daddies to
    // two empties the third slot.
    ClearNameList();
    for (int i = 0; i < daddyPlayerNames.Count; i++) {
      daddyNames[i].text = daddyPlayerNames[i];
    }
    for (int j = 0; j < babyPlayerNames.Count; j++) {
      babyNames[j].text = babyPlayerNames[j];
    }
  }
  
  public virtual void OnPhotonPlayerDisconnected (PhotonPlayer player)
  {
    // Other clients wait for the SendPlayerLists broadcast below.
    if (PhotonNetwork.isMasterClient) {
      for (int i = 0; i < babyPlayerIds.Count; i++) {
        if (RuntimeServices.EqualityOperator(babyPlayerIds[i], player)) {
          // The id and name are removed at the same index so the two lists stay aligned.
          babyPlayerIds.RemoveAt(i);
          babyPlayerNames.RemoveAt(i);
          RefreshNameList();
        }
      }
      for (int j = 0; j < daddyPlayerIds.Count; j++) {
        if (RuntimeServices.EqualityOperator(daddyPlayerIds[j], player)) {
          daddyPlayerIds.RemoveAt(j);
          daddyPlayerNames.RemoveAt(j);
          RefreshNameList();
        }
      }
      netView.RPC("SendPlayerLists", PhotonTargets.All, new object[]{daddyPlayerNames.ToArray(), daddyPlayerIds.ToArray(), babyPlayerNames.ToArray(), babyPlayerIds.ToArray()});
    }
  }
  
  /// <summary>
  /// Sends KickedFromLobby only to the player at that daddy index, and that client then runs it.
  /// </summary>
  public virtual void KickDadPlayer (int input)
  {
    netView.RPC("KickedFromLobby", daddyPlayerIds[input], new object[0]);
  }
  
  public virtual void KickBabyPlayer (int input)
  {
    netView.RPC("KickedFromLobby", babyPlayerIds[input], new object[0]);
  }
  
  [PunRPC]
  public virtual void KickedFromLobby ()
  {
    // The kicked client leaves by running backButton's click handlers, as if back had been
    // pressed.
    backButton.onClick.Invoke();
  }
  
  public virtual void Main ()
  {
  }
}
