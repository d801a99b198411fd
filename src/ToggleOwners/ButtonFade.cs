/*
 * Colors a button image and its label with one of two color pairs. The pair depends on whether the
 * joined Photon lobby's name matches lobbyName: OnJoinedLobby picks On for a match and Off
 * otherwise.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[global::System.Serializable]
public class ButtonFade: global::UnityEngine.MonoBehaviour {
    public global::UnityEngine.UI.Image btn;
    
    public global::UnityEngine.Color btnCol1;
    
    public global::UnityEngine.Color btnCol2;
    
    public global::UnityEngine.UI.Text txt;
    
    public global::UnityEngine.Color txtCol1;
    
    public global::UnityEngine.Color txtCol2;
    
    public string lobbyName;
    
    public ButtonFade() {
    }
    
    public virtual void OnJoinedLobby() {
        // Equals is case-sensitive, so a lobby name that differs only in case selects Off.
        if (PhotonNetwork.lobby.Name.Equals(lobbyName))
            On();
        else
            Off();
    }

    public virtual void On() {
        this.btn.color = this.btnCol1;
        this.txt.color = this.txtCol1;
    }

    public virtual void Off() {
        this.btn.color = this.btnCol2;
        this.txt.color = this.txtCol2;
    }

    public virtual void Main() {
    }
}
