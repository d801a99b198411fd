/*
 * Carries match settings across a scene reload. Awake keeps the object alive through the load, and
 * Start copies settings from the network manager and the game state controller. OnLevelWasLoaded
 * writes them into the new scene's instances, sets this client's role and sends RematchReady.
 * Offline it starts an offline game instead, and both paths destroy the object.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

[Serializable]
public class RematchHelper : MonoBehaviour
{
  public bool isDadStart;
  
  public int curGameMode;
  
  public bool alternateChars;
  
  public PhotonNetworkManager netManager;
  
  public bool allMustDie;
  
  public GameStateController gsc;
  
  public bool allowSpec;
  
  private bool p1isDad;
  
  public virtual void Awake ()
  {
    DontDestroyOnLoad(gameObject);
  }
  
  public virtual void Start ()
  {
    netManager = GameObject.Find("NetworkManager").GetComponent<PhotonNetworkManager>();
    gsc = GameObject.Find("GameStateController").GetComponent<GameStateController>();
    alternateChars = netManager.alternateCharacters;
    allowSpec = netManager.allowSpectate;
    // A non-master client keeps role and mode only when the manager's mode is nonzero. allMustDie
    // is copied only on the master, so on other clients it stays false.
    if (PhotonNetwork.isMasterClient || netManager.curGameMode != 0) {
      isDadStart = netManager.isDad;
      curGameMode = netManager.curGameMode;
      if (PhotonNetwork.isMasterClient) allMustDie = gsc.allMustDie;
      // p1isDad is true when Player1Input's ActionInput holds a dadItem.
      if (PhotonNetwork.offlineMode) p1isDad = GameObject.Find("Player1Input").GetComponent<ActionInput>().dadItem != null;
    }
  }
  
  public virtual void OnLevelWasLoaded ()
  {
    if (PhotonNetwork.offlineMode) {
      // Offline, p1isDad picks which offline game the manager creates, and the other saved
      // settings are not restored.
      if (!p1isDad) GameObject.Find("NetworkManager").SendMessage("CreateOfflineGame"); else GameObject.Find("NetworkManager").SendMessage("CreateOfflineGame2");
      UnityEngine.Object.Destroy(gameObject);
    }
    else {
      netManager = GameObject.Find("NetworkManager").GetComponent<PhotonNetworkManager>();
      gsc = GameObject.Find("GameStateController").GetComponent<GameStateController>();
      gsc.allMustDie = allMustDie;
      netManager.curGameMode = curGameMode;
      netManager.alternateCharacters = alternateChars;
      netManager.allowSpectate = allowSpec;
      // The role is set here only on the master or in modes 1 and 4; any other client keeps the
      // isDad of the new scene's manager.
      if (PhotonNetwork.isMasterClient || curGameMode == 1 || curGameMode == 4) {
        if (PhotonNetwork.isMasterClient) gsc.GetComponent<PhotonView>().RPC("SetAllMustDie", PhotonTargets.Others, new object[]{allMustDie});
        netManager = GameObject.Find("NetworkManager").GetComponent<PhotonNetworkManager>();
        // && binds tighter than ||, so mode 4 always takes this branch, and mode 1 takes it only
        // when FG_Alternate is 1. That branch keeps the starting role and resets the preference to
        // 0. Otherwise the role flips when the lobby is not "StandardMatchmaking",
        // alternateCharacters is on and the mode is not 2, and in every other case it stays as it
        // was.
        if (PlayerPrefs.GetInt("FG_Alternate", 0) == 1 && curGameMode == 1 || curGameMode == 4) {
          netManager.isDad = isDadStart;
          PlayerPrefs.SetInt("FG_Alternate", 0);
        }
        else if (PhotonNetwork.lobby.Name != "StandardMatchmaking" && netManager.alternateCharacters && curGameMode != 2) netManager.isDad = !isDadStart; else netManager.isDad = isDadStart;
      }
      // Sent only after all settings have been written back.
      GameObject.Find("NetworkManager").SendMessage("RematchReady");
      UnityEngine.Object.Destroy(gameObject);
    }
  }
  
  public virtual void Main ()
  {
  }
}
