/*
 * Switches between menu screens so that ChangeToMenu leaves only the chosen entry of menus active
 * and selects its start button for keyboard or controller navigation. CloseMenu hides everything.
 * QuitGame, QuitToMainMenu and Rematch first message fader and wait one second before quitting or
 * loading a scene, which gives the fade time to play. eveSys can be switched on and off
 * separately.
 */
using System;
using System.Collections;

[global::System.Serializable]
public class MenuController : global::UnityEngine.MonoBehaviour {
    public global::UnityEngine.GameObject[] menus;
    
    public int curMenu;
    
    public global::UnityEngine.EventSystems.EventSystem eventSys;
    
    public global::UnityEngine.GameObject[] startBtn;
    
    public global::UnityEngine.GameObject menuCam;
    
    public global::UnityEngine.GameObject charCam;
    
    public bool waitToShow;
    
    public global::UnityEngine.GameObject fader;
    
    public global::UnityEngine.GameObject tabMenu;
    
    public global::UnityEngine.GameObject eveSys;
    
    public MenuController() {
    }
    
    public virtual void Start() {
        this.DeactivateAll();
        // With waitToShow set, every menu stays hidden until something calls ChangeToMenu.
        if ((waitToShow == false)) {
            this.ChangeToMenu(0);
        }
    }

    public virtual void TurnOff() {
        this.gameObject.SetActive(false);
    }

    public virtual void ChangeToMenu(int val) {
        this.DeactivateAll();
        this.menus[val].SetActive(true);
        this.curMenu = val;
        // startBtn must be at least as long as menus. A null entry leaves the current selection
        // unchanged.
        if ((this.startBtn[val] != null)) {
            this.eventSys.SetSelectedGameObject(this.startBtn[val]);
        }
        if (this.charCam) {
            // The character camera is shown only for menu index 16 and hidden for every other
            // menu.
            if ((val == 16)) {
                this.charCam.SetActive(true);
            }
            else {
                this.charCam.SetActive(false);
            }
        }
    }

    public virtual void DeactivateAll() {
        {
            int i = 0;
            while ((i < this.menus.Length)) {
                this.menus[i].SetActive(false);
                i++;
            }
        }
    }

    public virtual global::System.Collections.IEnumerator QuitGame() {
        if (this.fader) {
            this.fader.SendMessage("Fade");
        }
        yield return new global::UnityEngine.WaitForSeconds(1F);
        global::UnityEngine.Application.Quit();
    }

    public virtual void CloseMenu() {
        this.DeactivateAll();
        this.gameObject.SetActive(false);
        if (this.menuCam) {
            this.menuCam.SetActive(false);
        }
        if (this.charCam) {
            this.charCam.SetActive(false);
        }
    }

    public virtual global::System.Collections.IEnumerator QuitToMainMenu() {
        // Announces the departure through the chat component on an object named InputField before
        // disconnecting. That object must exist and be active for Find to return it.
        global::UnityEngine.GameObject.Find("InputField").GetComponent<RpcChat>().SendRPCWithName(" has quit the game");
        if (this.fader) {
            this.fader.SendMessage("Fade");
        }
        yield return new global::UnityEngine.WaitForSeconds(1F);
        // Disconnects from Photon before loading the scene locally. Rematch instead stays
        // connected and loads through PhotonNetwork.LoadLevel.
        PhotonNetwork.Disconnect();
        global::UnityEngine.Application.LoadLevel("Game");
    }

    public virtual global::System.Collections.IEnumerator Rematch() {
        if (this.fader) {
            this.fader.SendMessage("Fade");
        }
        yield return new global::UnityEngine.WaitForSeconds(1F);
        PhotonNetwork.LoadLevel("Game");
    }

    public virtual void RestartMenu() {
        // The coroutine must be started this way. Calling Rematch directly would only create its
        // iterator without running it.
        this.StartCoroutine(this.Rematch());
    }

    public virtual void ActivateEvSys() {
        this.eveSys.SetActive(true);
    }

    public virtual void DeactivateEvSys() {
        this.eveSys.SetActive(false);
    }

    public virtual void OpenVideoLink(string link) {
        global::UnityEngine.Application.OpenURL(link);
    }

    public virtual void Main() {
    }
}
