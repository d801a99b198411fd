/*
 * Each frame both switch buttons are shown only while this client is master and the attached Text
 * is non-empty, and hidden otherwise. LateUpdate then hides the first button again whenever
 * hideButton is set, so it overrides Update for that frame.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class PlayerNameLobby : MonoBehaviour
{
  public GameObject switchButton;
  
  public GameObject switchButton2;
  
  public bool hideButton;
  
  private Text txt;
  
  public virtual void Start ()
  {
    txt = GetComponent<Text>();
  }
  
  public virtual void Update ()
  {
    if (PhotonNetwork.isMasterClient && txt.text != String.Empty) {
      switchButton.SetActive(true);
      switchButton2.SetActive(true);
    }
    else {
      switchButton.SetActive(false);
      switchButton2.SetActive(false);
    }
  }
  
  public virtual void LateUpdate ()
  {
    if (hideButton) switchButton.SetActive(false);
  }
  
  public virtual void Main ()
  {
  }
}
