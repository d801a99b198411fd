/*
 * Shows or hides a lobby button's image and text according to Photon lobby state, with an optional
 * connecting label shown while the button is hidden. OnJoinedLobby reveals the button and
 * HideAgain hides it. When createBtn is set, both also close the game creator panels.
 * ShowGameCreator opens the private panel in a lobby named Private and the default panel
 * otherwise.
 */
using System;

[global::System.Serializable]
public class WaitTilConnected : global::UnityEngine.MonoBehaviour {
    public global::UnityEngine.UI.Image img;
    
    public global::UnityEngine.GameObject txt;
    
    public global::UnityEngine.GameObject connectingText;
    
    public bool createBtn;
    
    public global::UnityEngine.GameObject privateGame;
    
    public global::UnityEngine.GameObject defaultGame;
    
    public WaitTilConnected() {
    }
    
    public virtual void Start() {
    }

    public virtual void OnConnectedToPhoton() {
    }

    public virtual void HideAgain() {
        if (this.createBtn) {
            this.HideCreators();
        }
        this.img.enabled = false;
        this.txt.SetActive(false);
        if (connectingText != null) connectingText.SetActive(true);
    }

    public virtual void OnJoinedLobby() {
        this.img.enabled = true;
        this.txt.SetActive(true);
        if (connectingText != null) connectingText.SetActive(false);
        if (this.createBtn) {
            this.HideCreators();
        }
    }

    public virtual void ShowGameCreator() {
        // Both panels are closed first, so at most one is open afterwards.
        this.HideCreators();
        if ((PhotonNetwork.lobby.Name == "Private")) {
            this.privateGame.SetActive(true);
        }
        else {
            this.defaultGame.SetActive(true);
        }
    }

    public virtual void HideCreators() {
        this.privateGame.SetActive(false);
        this.defaultGame.SetActive(false);
    }

    public virtual void Main() {
    }
}
