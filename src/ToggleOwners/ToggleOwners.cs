/*
 * Lets keyboard keys control a scene with a baby and a dad, each having its own camera and audio
 * listener. Pressing v sends ToggleOwner to both sides and flips their cameras. Keys 1 to 3 switch
 * to one of the fixed cameras in cams, and pressing the same key again returns to the character
 * view. Keys 4 and 5 show the dad or baby camera. curCam holds the active fixed-camera index, or
 * 99 when none is active. r reloads the first scene, and a left click saves a timestamped
 * screenshot.
 */
using System;

[global::System.Serializable]
public class ToggleOwners : global::UnityEngine.MonoBehaviour {
    public global::UnityEngine.GameObject[] babyobjs;
    
    public global::UnityEngine.Camera babycam;
    
    public global::UnityEngine.GameObject[] dadobjs;
    
    public global::UnityEngine.Camera dadcam;
    
    public global::UnityEngine.AudioListener babyAud;
    
    public global::UnityEngine.AudioListener dadAud;
    
    public global::UnityEngine.GameObject[] cams;
    
    public int curCam;
    
    public bool babyCam;
    
    public ToggleOwners() {
        // 99 marks that no fixed camera is active, and v is accepted only in that state.
        this.curCam = 99;
    }
    
    public virtual void Start() {
    }

    public virtual void Update() {
        // Swapping is blocked while a fixed camera is in use, because curCam is 99 only in the
        // character view.
        if ((global::UnityEngine.Input.GetKeyDown("v") 
                    && (this.curCam == 99))) {
            this.ToggleBaby();
            this.ToggleDad();
            // babyCam flips with each swap. Cams reads it to decide whether to restore the baby or
            // the dad camera.
            this.babyCam = !(this.babyCam);
        }
        if (global::UnityEngine.Input.GetKeyDown("r")) {
            global::UnityEngine.Application.LoadLevel(0);
        }
        if (global::UnityEngine.Input.GetKeyDown("1")) {
            this.Cams(1);
        }
        if (global::UnityEngine.Input.GetKeyDown("2")) {
            this.Cams(2);
        }
        if (global::UnityEngine.Input.GetKeyDown("3")) {
            this.Cams(3);
        }
        if (global::UnityEngine.Input.GetKeyDown("4")) {
            this.Cams(4);
        }
        if (global::UnityEngine.Input.GetKeyDown("5")) {
            this.Cams(5);
        }
        if (global::UnityEngine.Input.GetMouseButtonDown(0)) {
            // The file name carries the time to the millisecond, so repeated clicks write separate
            // files.
            global::UnityEngine.ScreenCapture.CaptureScreenshot(global::Boo.Lang.Runtime.RuntimeServices.op_Addition(global::Boo.Lang.Runtime.RuntimeServices.op_Addition("Screenshot_", global::System.DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss-fff")), ".png"));
            global::UnityEngine.MonoBehaviour.print("ScreenShotTaken");
        }
    }

    public virtual void ToggleBaby() {
        {
            int i = 0;
            while ((i < this.babyobjs.Length)) {
                // SendMessage calls ToggleOwner on every component of each listed object.
                this.babyobjs[i].SendMessage("ToggleOwner");
                i++;
            }
        }
        // The enabled flags are flipped rather than set, so each press reverses whatever state the
        // camera and listener had.
        this.babycam.enabled = !(this.babycam.enabled);
        this.babyAud.enabled = !(this.babyAud.enabled);
    }

    public virtual void ToggleDad() {
        {
            int i = 0;
            while ((i < this.dadobjs.Length)) {
                this.dadobjs[i].SendMessage("ToggleOwner");
                i++;
            }
        }
        this.dadcam.enabled = !(this.dadcam.enabled);
        this.dadAud.enabled = !(this.babyAud.enabled);
    }

    public virtual void DadCam(bool input) {
        this.dadcam.enabled = input;
        this.dadAud.enabled = input;
    }

    public virtual void BabyCam(bool input) {
        this.babycam.enabled = input;
        this.babyAud.enabled = input;
    }

    public virtual void Cams(int input) {
        // Example: with curCam 1, pressing 2 gives input equal to curCam plus one and takes the
        // return branch. With curCam 99, no key from 1 to 5 matches, so every key switches views.
        if ((input != (this.curCam + 1))) {
            this.DadCam(false);
            this.BabyCam(false);
            // Keys 1 to 3 activate cams entry input minus one, deactivate every other entry and
            // record that index in curCam.
            if ((input <= 3)) {
                {
                    int i = 0;
                    while ((i < this.cams.Length)) {
                        if ((i == (input - 1))) {
                            this.cams[i].SetActive(true);
                        }
                        else {
                            this.cams[i].SetActive(false);
                        }
                        i++;
                    }
                }
                this.curCam = (input - 1);
            }
            // Keys 4 and 5 change only the character cameras and leave cams and curCam as they
            // were.
            if ((input == 4)) {
                this.DadCam(true);
                this.BabyCam(false);
            }
            if ((input == 5)) {
                this.BabyCam(true);
                this.DadCam(false);
            }
        }
        else {
            // Returning from a fixed camera hides it, restores the camera and listener of the side
            // babyCam points to, and resets curCam to 99.
            if ((this.curCam <= 3)) {
                this.cams[this.curCam].SetActive(false);
                if (this.babyCam) {
                    this.BabyCam(true);
                }
                else {
                    this.DadCam(true);
                }
                this.curCam = 99;
            }
            if (((this.curCam == 4) 
                        || (this.curCam == 5))) {
                if (this.babyCam) {
                    this.BabyCam(true);
                }
                else {
                    this.DadCam(true);
                }
            }
        }
    }

    public virtual void Main() {
    }
}
